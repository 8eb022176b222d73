/*
 * Fetches the features data transfer object asynchronously.
 */
using System.Threading.Tasks;
using BRITEVEX.FeaturesManagement.API.Dto;

namespace BRITEVEX.FeaturesManagement.API {
    public interface IFeaturesManagementApi {
        Task<FeaturesDto> GetFeatures();
    }
}
