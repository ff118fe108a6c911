/*
 * Internal rewarded video error callback that also carries an int uniqueId.
 */
namespace AudienceNetwork
{
	internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
}
