/*
 * Internal ad view callback whose only argument is an int uniqueId.
 */
namespace AudienceNetwork
{
	internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
}
