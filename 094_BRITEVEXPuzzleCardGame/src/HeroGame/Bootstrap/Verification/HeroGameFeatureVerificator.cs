/*
 * Decides whether hero games are enabled by looking up each hero's feature in the feature map and
 * asking the feature provider. A check can start from a hero id, a game type or both. The game
 * type path turns the type into a hero id through the type map and reuses the id check.
 */
using XLog;
using BRITEVEX.Segmentation.API;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Interactor;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Verification
{
    public class HeroGameFeatureVerificator : IHeroGameFeatureVerificator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("HeroGameFeatureVerificator");

        private readonly IFeatureProvider _featureProvider;
        private readonly IHeroGameFeatureMap _heroGameFeatureMap;
        private readonly IHeroGameTypeMap _heroGameTypeMap;

        public HeroGameFeatureVerificator(IFeatureProvider featureProvider,
                                          IHeroGameFeatureMap heroGameFeatureMap,
                                          IHeroGameTypeMap heroGameTypeMap)
        {
            _featureProvider = featureProvider;
            _heroGameFeatureMap = heroGameFeatureMap;
            _heroGameTypeMap = heroGameTypeMap;
        }

        public bool VerifyAnyHeroGameEnabled()
        {
            // Returns true at the first enabled feature; an empty feature list gives false.
            foreach (GameFeatureString featureId in _heroGameFeatureMap.Features)
            {
                if (_featureProvider.IsFeatureIdEnabled(featureId))
                    return true;
            }
            return false;
        }

        public bool VerifyFeatureHeroGameEnable(int heroGameId)
        {
            // Avoid external system errors
            if (heroGameId <= 0)
            {
                Log.Warn($"The attempt to verify hero game with wrong heroId: {heroGameId}");
                return false;
            }

            var featureId = _heroGameFeatureMap.GeFeatureForHero(heroGameId);

            // Hid hero that does not support in the app
            if ((object)featureId == null)
            {
                Log.Warn($"Hero {heroGameId} does not supported.");
                return false;
            }

            return _featureProvider.IsFeatureIdEnabled(featureId);
        }

        public bool VerifyFeatureHeroGameEnable(string heroGameType)
        {
            // Avoid external system errors
            if (string.IsNullOrWhiteSpace(heroGameType))
            {
                Log.Warn($"The attempt to verify hero game with wrong type: {heroGameType}");
                return false;
            }

            // The type map gives 0 for an unknown type, which the id check below rejects; for
            // example, a type not in the map logs a wrong heroId of 0 and returns false.
            int heroId = _heroGameTypeMap.GetHeroByGameType(heroGameType);

            return VerifyFeatureHeroGameEnable(heroId);
        }

        public bool VerifyFeatureHeroGameEnable(int heroGameId, string heroGameType)
        {
            // The type is checked only when the id check fails, so a valid, enabled id is enough
            // on its own.
            return VerifyFeatureHeroGameEnable(heroGameId) ||
                   VerifyFeatureHeroGameEnable(heroGameType);
        }
    }
}
