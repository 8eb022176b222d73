/*
 * Declares a flag source queried by numeric segment or string feature id, raising FeatureUpdated.
 */
using System;

namespace BRITEVEX.Segmentation.API
{
    public interface IFeatureProvider
    {
        event Action FeatureUpdated;
        bool IsFeaturesUpdated { get; }
        
        bool IsSegmentIdEnabled(GameFeature feature);
        bool IsFeatureIdEnabled(GameFeatureString feature);
        void DisableFeature(GameFeature feature);
    }
}
