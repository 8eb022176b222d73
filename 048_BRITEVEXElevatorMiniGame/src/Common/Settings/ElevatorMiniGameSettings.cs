/*
 * Holds the fixed list of supported hero mini-games and their asset tags, both keyed by hero id.
 * Lookups use FirstOrDefault, so an unknown hero id returns null from GetHeroGameConfig and
 * GetAssetsConfig. The three tag getters pass that null through with the null-conditional operator
 * instead of throwing.
 */
using System.Linq;
using BRITEVEX.Segmentation.API;
using BRITEVEX.HeroGameCore.Api.Config;

namespace BRITEVEX.ElevatorMiniGame.Common.Settings
{
	internal class ElevatorMiniGameSettings : IElevatorMiniGameSettings
	{
		private readonly HeroGameConfig[] _supportedHeroMiniGames = new[]
		{
			new HeroGameConfig(10, GameFeatureString.SlotoShowMiniGame, "SlotohotelHero"),
			new HeroGameConfig(12, GameFeatureString.SlotoShowCastleMiniGame, "SlotohotelCastleHero")
		};

		/// <summary>
		/// Hero ids 10 and 12 are mapped to identical tags, so both heroes share one asset set.
		/// </summary>
		private readonly ElevatorMiniGameAssetsConfig[] _assetsConfigs = new[]
		{
			new ElevatorMiniGameAssetsConfig(10, "slotoshow_minigame", "slotoshow_minigame_intro", "slotoshow_minigame_info"),
			new ElevatorMiniGameAssetsConfig(12, "slotoshow_minigame", "slotoshow_minigame_intro", "slotoshow_minigame_info")
		};

		/// <summary>
		/// Returns the internal array itself, so callers see the same instance.
		/// </summary>
		public HeroGameConfig[] SupportedHeroMiniGames => _supportedHeroMiniGames;

		public HeroGameConfig GetHeroGameConfig(int heroId)
		{
			return _supportedHeroMiniGames.FirstOrDefault(x => x.HeroId == heroId);
		}

		public ElevatorMiniGameAssetsConfig GetAssetsConfig(int heroId)
		{
			return _assetsConfigs.FirstOrDefault(x => x.HeroId == heroId);
		}

		/// <summary>
		/// Unknown hero id gives null rather than an exception.
		/// </summary>
		public string GetAssetsTag(int heroId)
		{
			return GetAssetsConfig(heroId)?.AssetsTag;
		}

		public string GetAssetsIntroTag(int heroId)
		{
			return GetAssetsConfig(heroId)?.AssetsIntroTag;
		}

		public string GetAssetsInfoTag(int heroId)
		{
			return GetAssetsConfig(heroId)?.AssetsInfoTag;
		}
	}
}
