/*
 * Maps hero ids to game feature values through a fixed list of five pairs, searched linearly in
 * both directions. Features returns every mapped feature in list order, and each lookup returns
 * the first matching pair or, when none matches, logs a warning and returns null or -1.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Segmentation.API;
using XLog;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Interactor
{
    public class HeroGameFeatureMap : IHeroGameFeatureMap
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(HeroGameFeatureMap));

        public GameFeatureString[] Features
        {
            // Builds a new array on each read, so a caller changing it does not touch the map.
            get { return _featureMap.Select(x => x.Feature).ToArray(); }
        }
            
        public GameFeatureString GeFeatureForHero(int heroId)
        {
            var item = _featureMap.FirstOrDefault(x => x.HeroId == heroId);
            if (item == null)
            {
                Log.Warn($"Segment is missing for {heroId} hero.");
                return null;
            }

            return item.Feature;
        }

        public int GetHeroForFeature(GameFeatureString feature)
        {
            var item = _featureMap.FirstOrDefault(x => x.Feature == feature);
            if (item == null)
            {
                Log.Warn("Hero is missing for " + feature.Id + " segment.");
                // -1 is not among the mapped ids, so callers can test for it as "no hero".
                return -1;
            }

            return item.HeroId;
        }

        /// <summary>
        /// Order only matters if an id or feature appears twice, because the first match wins; here
        /// ids 7, 8, 9, 10 and 12 each appear once.
        /// </summary>
        private readonly List<FeatureMapItem> _featureMap = new List<FeatureMapItem>
        {
            new FeatureMapItem(7, GameFeatureString.ShinySlotoCityMiniGame),
            new FeatureMapItem(8, GameFeatureString.ShinyTVMiniGame),
            new FeatureMapItem(9, GameFeatureString.ShinyCelebrationsMiniGame),
            new FeatureMapItem(10, GameFeatureString.SlotoShowMiniGame),
            new FeatureMapItem(12, GameFeatureString.SlotoShowCastleMiniGame)
        };
        
        private sealed class FeatureMapItem
        {
            public FeatureMapItem(int heroId, GameFeatureString feature)
            {
                HeroId = heroId;
                Feature = feature;
            }

            public int HeroId { get; }
            public GameFeatureString Feature { get; }
        }
    }
}
