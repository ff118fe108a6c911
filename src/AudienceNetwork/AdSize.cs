/*
 * Ad size choices named by height: two banner sizes and one rectangle.
 */
namespace AudienceNetwork
{
	public enum AdSize
	{
		BANNER_HEIGHT_50,
		BANNER_HEIGHT_90,
		RECTANGLE_HEIGHT_250
	}
}
