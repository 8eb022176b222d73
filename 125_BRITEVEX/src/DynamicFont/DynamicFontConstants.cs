/*
 * Asset tags for the two downloadable font weights, plus the locale code that DynamicFontModule
 * compares the assets locale against.
 */
namespace BRITEVEX.DynamicFont
{
    public class DynamicFontConstants
    {
        public const string NotoSansRegularFontAssetTag = "dynamicfonts_notosans_regular";
        public const string NotoSansBoldFontAssetTag = "dynamicfonts_notosans_bold";
        public const string En = "en";
    }
}
