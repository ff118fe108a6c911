/*
 * Parameterless callback type for an interstitial ad event with no data.
 */
namespace AudienceNetwork
{
	public delegate void FBInterstitialAdBridgeCallback();
}
