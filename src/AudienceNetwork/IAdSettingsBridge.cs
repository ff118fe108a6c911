/*
 * Internal interface with two settings calls: add a test device, set a URL prefix.
 */
namespace AudienceNetwork
{
	internal interface IAdSettingsBridge
	{

		void addTestDevice(string deviceID);

		void setUrlPrefix(string urlPrefix);
	}
}
