/*
 * Declares the arena table view contract. Initialize receives the ContainerNode the table is
 * placed in, SetData takes an array of scroll view data, and Destroy releases the view.
 * ClanClicked delivers a click model, and OwnClanVisibilityUpdated delivers a bool.
 */
using System;
using Monosyne.Scene.V3;
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public interface IClansTournamentsArenaTableView
    {
        event Action<ITournamentsClanClickedEventModel> ClanClicked;
        event Action<bool> OwnClanVisibilityUpdated;

        void Initialize(ContainerNode tableContainer);
        void Destroy();
        void SetData(IClanTournamentsScrollViewData[] viewModels);
    }
}
