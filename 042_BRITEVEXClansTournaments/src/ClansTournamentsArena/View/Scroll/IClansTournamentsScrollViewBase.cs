/*
 * Declares an item view contract with a clan click event and a flag that reports whether the item
 * holds the own clan.
 */
using System;
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public interface IClansTournamentsScrollViewBase
    {
        event Action<ITournamentsClanClickedEventModel> ClanItemClicked;

        bool IsContainsOwnClan { get; }
    }
}
