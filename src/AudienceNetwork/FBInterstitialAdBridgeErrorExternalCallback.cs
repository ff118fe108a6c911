/*
 * Internal interstitial error callback that also carries an int uniqueId.
 */
namespace AudienceNetwork
{
	internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
}
