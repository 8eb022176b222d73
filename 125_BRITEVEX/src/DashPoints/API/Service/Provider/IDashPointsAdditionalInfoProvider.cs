/*
 * Declares async lookup of bundle models by id and of card package info for those bundles.
 */
using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.DashPoints.API.Service.Provider
{
    public interface IDashPointsAdditionalInfoProvider
    {
        Task<AllPackagesInfoModel> GetCardsInfo(BundleModel[] bundlesModel);

        Task<BundleModel[]> GetBundleInfo(string[] bundleIds);
    }
}
