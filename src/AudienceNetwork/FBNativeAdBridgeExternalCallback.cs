/*
 * Internal native ad callback whose only argument is an int uniqueId.
 */
namespace AudienceNetwork
{
	internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
}
