/*
 * Decides whether hero mini-games may run by testing each game's feature string against the
 * segmentation feature provider. Configs come from settings, either looked up by hero id or taken
 * as the whole supported list. A null config or context yields false with a warning. The list
 * helpers filter through VerifyHeroGameEnabled, so every check logs the same way.
 */
using System.Linq;
using BRITEVEX.ElevatorMiniGame.Common.Settings;
using XLog;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.HeroGameCore.Api.Config;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.ElevatorMiniGame.Common.Configuration
{
    internal class ElevatorMiniGameVerificator : IElevatorMiniGameVerificator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ElevatorMiniGameVerificator");
        
        private readonly IFeatureProvider _featureProvider;
        private readonly IElevatorMiniGameSettings _settings;
        
        public ElevatorMiniGameVerificator(IFeatureProvider featureProvider, IElevatorMiniGameSettings settings)
        {
            _featureProvider = featureProvider;
            _settings = settings;
        }

        /// <summary>
        /// A null config counts as disabled. A disabled feature is logged at info level and still
        /// returns false.
        /// </summary>
        public bool VerifyHeroGameEnabled(HeroGameConfig heroGameConfig)
        {
            if (heroGameConfig == null)
            {
                Log.Warn("Missing heroGameConfig.");
                return false;
            }

            var gameEnabled = _featureProvider.IsFeatureIdEnabled(heroGameConfig.FeatureString);
            if (!gameEnabled)
            {
                Log.Info($"Segment for {heroGameConfig.HeroId} hero were not enabled.");
            }

            return gameEnabled;
        }

        public bool VerifyHeroGameContext(ElevatorMiniGameContext miniGameContext)
        {
            if (miniGameContext == null)
            {
                Log.Warn("Missing miniGameContext.");
                return false;
            }

            // If no config is found for the hero and the lookup returns null, the next call
            // returns false.
            var gameConfig = _settings.GetHeroGameConfig(miniGameContext.HeroId);

            return VerifyHeroGameEnabled(gameConfig);
        }

        public bool VerifyAnyHeroGameEnabled()
        {
            // False for an empty list; Any stops at the first enabled game, so the games after it
            // are not checked or logged.
            return _settings.SupportedHeroMiniGames.Any(VerifyHeroGameEnabled);
        }

        public GameFeatureString[] GetAvailableFeaturesString()
        {
            // Keeps the settings order and gives an empty array when no game is enabled.
            return _settings.SupportedHeroMiniGames
                .Where(x => VerifyHeroGameEnabled(x))
                .Select(x => x.FeatureString)
                .ToArray();
        }
    }
}
