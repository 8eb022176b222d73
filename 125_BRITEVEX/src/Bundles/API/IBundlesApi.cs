using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model.Dto;

namespace BRITEVEX.Bundles.API
{
    /// <summary>
    /// Fetches bundle descriptions from the server.
    /// Fetches bundles by their ids in a single call.
    /// </summary>
    public interface IBundlesApi
    {
        /// <summary>
        /// Returns list of bundles by ids.
        /// If bundles list is empty returns empty array of bundle dtos.
        /// </summary>
        /// <param name="bundleIds"> Can be null or empty </param>
        Task<BundleDto[]> GetBundlesList(string[] bundleIds);
    }
}
