/*
 * Reward lookups by tournament: a bundle model by bundle id, the upper and bottom custom prize
 * image URLs by rank, and image URLs for a list of SKUs.
 */
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor
{
  public interface ITournamentsRewardsExternalInfoInteractor
  {
    BundleModel GetBundleModel( string tournamentId, string bundleId );
    string CustomPrizeUpperImageUrl( string tournamentId, int rank );
    string CustomPrizeBottomImageUrl( string tournamentId, int rank );
    string [] GetSkuImages( string[] requiredSkuList );
  }
}
