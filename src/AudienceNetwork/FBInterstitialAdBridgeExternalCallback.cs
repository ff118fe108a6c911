/*
 * Internal interstitial callback whose only argument is an int uniqueId.
 */
namespace AudienceNetwork
{
	internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
}
