/*
 * Constants for the default clan banner: its display time, its sort priority and its feature id.
 */
namespace BRITEVEX.Clans.Arena.Banners.BannerType.Default.Model
{
	public static class ClanDefaultBannerSettings
	{
		public const int BannerDisplayTimeMs = 5000;
		public const int BannerPriority = 1;
		public static readonly string FeatureId = "ClanDefaultBanner";
	}
}
