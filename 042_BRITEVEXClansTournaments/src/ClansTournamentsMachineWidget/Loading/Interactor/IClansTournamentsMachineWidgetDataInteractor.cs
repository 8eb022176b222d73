/*
 * Declares read-only widget data: an expiration time as a long, a clan logo image string, a clan
 * rank int and a tournament id string.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Interactor
{
    public interface IClansTournamentsMachineWidgetDataInteractor
    {
        long GetExpirationTime { get; }

        string GetClanLogoImage { get; }

        int GetClanRank { get; }

        string GetTournamentId { get; }
    }
}
