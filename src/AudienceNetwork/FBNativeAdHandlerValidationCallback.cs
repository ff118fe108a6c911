/*
 * Callback type that reports a native ad handler validation result as bool.
 */
namespace AudienceNetwork
{
	public delegate void FBNativeAdHandlerValidationCallback(bool success);
}
