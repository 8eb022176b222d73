/*
 * Constants for the empty banner. Priority 99 sorts it after banners with smaller values, such as
 * the default banner's 1.
 */
namespace BRITEVEX.Clans.Arena.Banners.BannerType.Empty.Model
{
	public static class ClanEmptyBannerSettings
	{
		public const int BannerDisplayTimeMs = 5000;
		public const int BannerPriority = 99;
		public static readonly string FeatureId = "ClanEmptyBanner";
	}
}
