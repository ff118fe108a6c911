/*
 * Parameterless callback type for a rewarded video ad event with no data.
 */
namespace AudienceNetwork
{
	public delegate void FBRewardedVideoAdBridgeCallback();
}
