using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Dto;

namespace BRITEVEX.Segmentation.Api
{
    /// <summary>
    /// Api class which based on ApiCommunication.Extensions and responsible for data interactiobs with server
    /// </summary>
    public interface IGameFeatureApi
    {
        /// <summary>
        /// Gets features from server
        /// </summary>
        /// <param name="segmentsId">id of features which need gets</param>
        /// <returns>Features Dto class</returns>
        Task<GameFeaturesDto> GetFeatures(IEnumerable<GameFeature> segmentsId, IEnumerable<string> featuresId);
    }
}
