/*
 * Enumerates ad banner kinds, with Unknown as the default zero value.
 */
namespace Ads
{
    public enum AdBannerType
    {
        Unknown,

        BigScreen,

		SmallLine
    }
}
