using System.Threading.Tasks;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.SlotoCards.API.Service
{
    /// <summary>
    /// The cards feature's collectibles, as other features read them.
    /// </summary>
    public interface ICollectiblesService
    {
        /// <summary>The packs with the given ids, in that order.</summary>
        Task<AllPackagesInfoModel> GetPackagesInfo(string[] packageIds);

        /// <summary>Every pack the player holds.</summary>
        Task<AllPackagesInfoModel> GetAllPackagesInfo();
    }
}
