/*
 * Parameterless callback type for an ad view event with no data.
 */
namespace AudienceNetwork
{
	public delegate void FBAdViewBridgeCallback();
}
