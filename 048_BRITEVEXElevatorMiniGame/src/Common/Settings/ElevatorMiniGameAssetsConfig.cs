/*
 * Immutable record tying a hero id to three asset tag strings, all fixed at construction; settings
 * look records up by HeroId.
 */
namespace BRITEVEX.ElevatorMiniGame.Common.Settings
{
	public class ElevatorMiniGameAssetsConfig
	{
		public ElevatorMiniGameAssetsConfig(int heroId, string assetsTag, string assetsIntroTag, string assetsInfoTag)
		{
			HeroId = heroId;
			AssetsTag = assetsTag;
			AssetsIntroTag = assetsIntroTag;
			AssetsInfoTag = assetsInfoTag;
		}

		public int HeroId { get; }
		public string AssetsTag { get; }
		public string AssetsIntroTag { get; }
		public string AssetsInfoTag { get; }
	}
}
