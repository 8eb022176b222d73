/*
 * Contract for getting bundle models by id, either reusing earlier cached results or going to the
 * server.
 */
using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.Bundles.API
{
    public interface IBundlesService
    {
        Task<BundleModel[]> GetBundlesListWithCache(string[] ids);
        
        Task<BundleModel[]> GetBundlesList(string[] ids);
    }
}
