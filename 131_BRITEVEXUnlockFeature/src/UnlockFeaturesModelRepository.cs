/*
 * Holds the unlock data for each GameFeature and answers unlock-level, which-to-show and
 * state-update queries over that data. The dictionary is stored as given, and Empty is a single
 * shared instance with no entries.
 */
using System.Collections.Generic;
using BRITEVEX.Segmentation.API;
using BRITEVEX.UnlockFeature.Model;

namespace BRITEVEX.UnlockFeature
{
    public interface IUnlockFeaturesModelRepository
    {
        long GetUnlockLevel(GameFeature featureId);

        GameFeature GetUnlockFeatureToShow(int level);

        void UpdateUnlockFeatureState(GameFeature feature, UnlockFeatureShownState state);
    }

    public class UnlockFeaturesModelRepository : IUnlockFeaturesModelRepository
    {
        /// <summary>
        /// Returned for features with no entry; the service's level &gt;= check then treats such
        /// features as unlocked.
        /// </summary>
        private const short UnknownLevel = -1;
        private readonly Dictionary<GameFeature, UnlockFeatureModel> _features;

        public static readonly UnlockFeaturesModelRepository Empty = new UnlockFeaturesModelRepository(new Dictionary<GameFeature, UnlockFeatureModel>());

        public UnlockFeaturesModelRepository(Dictionary<GameFeature, UnlockFeatureModel> featureList)
        {
            _features = featureList;
        }

        public long GetUnlockLevel(GameFeature featureId)
        {
            return !_features.TryGetValue(featureId, out var feature) 
                ? UnknownLevel : feature.UnlockLevelId;
        }

        public GameFeature GetUnlockFeatureToShow(int level)
        {
            // Returns the first ready feature in dictionary enumeration order, so when two ready
            // features share a level only one is returned per call.
            foreach (var f in _features)
            {
                if (f.Value.IsReadyToShow(level))
                {
                    return f.Key;
                }
            }

            return GameFeature.Unknown;
        }

        public void UpdateUnlockFeatureState(GameFeature featureId, UnlockFeatureShownState state)
        {
            // Unknown features are ignored, so an update on Empty does nothing.
            if (_features.TryGetValue(featureId, out var unlockedFeature)) 
            {
                unlockedFeature.UpdateState(state);
            }
        }
    }
}
