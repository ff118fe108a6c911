/*
 * Parameterless callback type for a native ad event with no data.
 */
namespace AudienceNetwork
{
	public delegate void FBNativeAdBridgeCallback();
}
