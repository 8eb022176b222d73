/*
 * Declares storing BundleModel entries for a tournament id, with a bool result.
 */
using BRITEVEX.Bundles.API.Model;
namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public interface ITournamentsRewardsBundlesInfoStorageMutable
    {
        bool SetBundleModels(string tournamentId, BundleModel[] bundleModels);
    }
}
