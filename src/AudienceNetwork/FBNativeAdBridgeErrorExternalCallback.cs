/*
 * Internal native ad error callback that also carries an int uniqueId.
 */
namespace AudienceNetwork
{
	internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
}
