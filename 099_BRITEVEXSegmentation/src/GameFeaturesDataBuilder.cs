/*
 * Turns server data into a SegmentationProfile. The DTO overload checks for nulls and casts
 * integer segment ids to GameFeature, while the set-based overload wraps the given sets unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Dto;

namespace BRITEVEX.Segmentation
{
    public class GameFeaturesDataBuilder : IGameFeatureDataBuilder
    {
        public SegmentationProfile BuildFeaturesModel(GameFeaturesDto featuresDto) 
        {
            // A missing reply yields the empty profile rather than an exception.
            if (featuresDto == null)
            {
                Log.Warn("GameFeature: featuresDto is null");
                return SegmentationProfile.Empty;
            }

            // Null arrays become empty ones, each with a warning, so the profile never receives a
            // null collection.
            int[] segmentIds = new int[0];
            if (featuresDto.segmentIds != null)
            {
                segmentIds = featuresDto.segmentIds;
            }
            else
            {
                Log.Warn("GameFeature: segmentIds is null");
            }

            string[] featuresIds = new string[0];
            if (featuresDto.featureIds != null)
            {
                featuresIds = featuresDto.featureIds;
            }
            else
            {
                Log.Warn("GameFeature: featureIds is null");
            }

            // The cast does not check that an id is defined in GameFeature, so an unknown server
            // id, say 999, becomes an unnamed enum value.
            return new SegmentationProfile(segments: segmentIds.Select(id=>(GameFeature)id), features: featuresIds);
        }

        public SegmentationProfile BuildFeaturesModel(HashSet<GameFeature> segmentIds, HashSet<string> featureIds)
        {
            return new SegmentationProfile(segmentIds, featureIds);
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("GameFeaturesDataBuilder");
    }
}
