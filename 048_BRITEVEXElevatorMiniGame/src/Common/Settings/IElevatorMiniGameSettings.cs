/*
 * Per-hero settings lookup: the supported hero game configs, plus each hero's game config, assets
 * config and its main, intro and info asset tags.
 */
using BRITEVEX.HeroGameCore.Api.Config;

namespace BRITEVEX.ElevatorMiniGame.Common.Settings
{
    internal interface IElevatorMiniGameSettings
    {
        HeroGameConfig[] SupportedHeroMiniGames { get; }
        HeroGameConfig GetHeroGameConfig(int heroId);
        ElevatorMiniGameAssetsConfig GetAssetsConfig(int heroId);

        string GetAssetsTag(int heroId);
        string GetAssetsIntroTag(int heroId);
        string GetAssetsInfoTag(int heroId);
    }
}
