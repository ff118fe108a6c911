/*
 * Internal ad view error callback that also carries an int uniqueId.
 */
namespace AudienceNetwork
{
	internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
}
