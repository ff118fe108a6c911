/*
 * Callback type for an ad view failure, receiving the error text.
 */
namespace AudienceNetwork
{
	public delegate void FBAdViewBridgeErrorCallback(string error);
}
