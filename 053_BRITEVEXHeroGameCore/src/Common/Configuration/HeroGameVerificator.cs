/*
 * Decides whether a hero game may be used by checking its feature string against the segmentation
 * feature provider. Lookups by hero id or game type search the registered configs in the
 * configuration storage. A game that was never registered therefore fails verification even if its
 * feature is on.
 */
using System.Linq;
using BRITEVEX.HeroGameCore.Api.Config;
using BRITEVEX.Segmentation.API;
using XLog;

namespace BRITEVEX.HeroGameCore.Common.Configuration
{
    internal class HeroGameVerificator : IHeroGameVerificator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("HeroGameVerificator");

        public HeroGameVerificator(IFeatureProvider featureProvider, IHeroGameConfigurationStorage configurationStorage)
        {
            _featureProvider = featureProvider;
            _configurationStorage = configurationStorage;
        }

        public bool VerifyHeroConfig(HeroGameConfig heroGameConfig)
        {
            return _featureProvider.IsFeatureIdEnabled(heroGameConfig.FeatureString);
        }

        public bool VerifyAnyHeroGameEnabled()
        {
            // True as soon as one registered config has its feature on; with no registered configs
            // it is false.
            return _configurationStorage.HeroGameConfigs.Any(x => _featureProvider.IsFeatureIdEnabled(x.FeatureString));
        }

        public bool VerifyHeroGame(int heroGameId)
        {
            // Ids of zero or below are logged and rejected before any lookup.
            if (heroGameId <= 0)
            {
                Log.Warn($"The attempt to verify hero game with wrong heroId: {heroGameId}");
                return false;
            }

            // If two configs share a hero id, the one registered first decides.
            var heroGameConfig = _configurationStorage.HeroGameConfigs.FirstOrDefault(x => x.HeroId == heroGameId);

            if (heroGameConfig == null)
            {
                Log.Warn($"Hero {heroGameId} does not supported.");
                return false;
            }

            return VerifyHeroConfig(heroGameConfig);
        }

        public bool VerifyHeroGame(string heroGameType)
        {
            // Null, empty and whitespace-only game types are rejected and logged.
            if (string.IsNullOrWhiteSpace(heroGameType))
            {
                Log.Warn("The attempt to verify hero game with wrong type: " + heroGameType);
                return false;
            }

            var heroGameConfig = _configurationStorage.HeroGameConfigs.FirstOrDefault(x => x.GameType == heroGameType);

            if (heroGameConfig == null)
            {
                Log.Warn("Hero Game " + heroGameType + " does not supported.");
                return false;
            }

            return VerifyHeroConfig(heroGameConfig);
        }

        private readonly IFeatureProvider _featureProvider;
        private readonly IHeroGameConfigurationStorage _configurationStorage;
    }
}
