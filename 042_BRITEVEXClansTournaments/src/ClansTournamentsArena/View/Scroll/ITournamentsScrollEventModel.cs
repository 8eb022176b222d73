/*
 * Declares a scroll event payload that carries the ids of visible clans as a string array.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public interface ITournamentsScrollEventModel
    {
        string[] VisibleClanIds { get; }
    }
}
