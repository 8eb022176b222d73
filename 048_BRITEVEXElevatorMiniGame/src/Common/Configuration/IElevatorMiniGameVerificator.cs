using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.HeroGameCore.Api.Config;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.ElevatorMiniGame.Common.Configuration
{
    /// <summary>
    /// Answers whether mini games can be offered, per config, per context or in general.
    /// </summary>
    public interface IElevatorMiniGameVerificator
    {
        /// <summary>
        /// Return true if provided config is connected to a mini game and this mini game is enabled.
        /// </summary>
        bool VerifyHeroGameEnabled(HeroGameConfig heroGameConfig);

        /// <summary>
        /// Return true if hero game name from provided mini game context is supported and is enabled.
        /// </summary>
        bool VerifyHeroGameContext(ElevatorMiniGameContext miniGameContext);

        /// <summary>
        /// Return true if any of supported mini games is enabled.
        /// </summary>
        bool VerifyAnyHeroGameEnabled();

        /// <summary>
        /// Get available feature strings from supported mini games
        /// </summary>
        GameFeatureString[] GetAvailableFeaturesString();
    }
}
