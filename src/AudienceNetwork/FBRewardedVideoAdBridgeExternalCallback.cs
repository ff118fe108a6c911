/*
 * Internal rewarded video callback whose only argument is an int uniqueId.
 */
namespace AudienceNetwork
{
	internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
}
