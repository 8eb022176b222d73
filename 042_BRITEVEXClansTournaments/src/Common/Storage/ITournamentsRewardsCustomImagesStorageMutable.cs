/*
 * Declares storing custom prize image models for a tournament id. SetCustomPrizesImages returns a
 * bool result.
 */
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansTournaments.Common.Model;
namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public interface ITournamentsRewardsCustomImagesStorageMutable
    {
        bool SetCustomPrizesImages(string tournamentId, TournamentPrizeAssetsModel[] prizeAssetsModels);
    }
}
