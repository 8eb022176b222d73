using System.Collections.Generic;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Segmentation
{
    public interface IGameFeatureDataBuilder
    {
        /// <summary>
        /// Builds features data class
        /// </summary>
        /// <param name="featuresDto">object which will be used for building features data class</param>
        /// <returns>features data class</returns>
        SegmentationProfile BuildFeaturesModel(Dto.GameFeaturesDto featuresDto);

        /// <summary>
        /// Wraps the given sets without any null handling, unlike the DTO overload.
        /// </summary>
        SegmentationProfile BuildFeaturesModel(HashSet<GameFeature> segmentIds, HashSet<string> featuresIds);
    }
}
