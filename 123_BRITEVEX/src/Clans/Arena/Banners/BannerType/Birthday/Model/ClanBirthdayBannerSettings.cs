/*
 * Constants shared by the birthday banner presenter, provider and click command: feature id,
 * display time in milliseconds and priority.
 */
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.Model
{
    public static class ClanBirthdayBannerSettings
    {
        public static readonly string FeatureId = GameFeatureString.ClanBirthdayBanner.Id;
        public const int BannerDisplayTimeMs = 5000;
        public const int BannerPriority = 1;
    }
}
