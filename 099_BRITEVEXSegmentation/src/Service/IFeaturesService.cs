using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Segmentation.Service
{
    /// <summary>
    /// Service class gets features from server and collects data from fetched features.
    /// </summary>
    public interface IFeaturesService
    {
        /// <summary>
        /// Gets features from server
        /// </summary>
        /// <param name="segmentsId">id of features which need gets server</param>
        /// <returns>features data class</returns>
        Task<SegmentationProfile> GetFeatures(IEnumerable<GameFeature> segmentsId);

        /// <summary>
        /// Gets features from server
        /// </summary>
        /// <param name="segmentsId">id of features which need gets server</param>
        /// <param name="featuresId">id of features which need gets server</param>
        /// <returns>features data class</returns>
        Task<SegmentationProfile> GetFeatures(IEnumerable<GameFeature> segmentsId, IEnumerable<string> featuresId);
    }
}
