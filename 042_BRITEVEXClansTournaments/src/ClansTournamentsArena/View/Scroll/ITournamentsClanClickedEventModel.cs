/*
 * Declares the payload of a clan click: the clan id string and an own-clan flag.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public interface ITournamentsClanClickedEventModel
    {
        string ClanId { get; }

        bool IsOwn { get; }
    }
}
