/*
 * Declares an interactor contract with one event, NewMessageReady, which hands subscribers a
 * ClansTournamentsMachineWidgetMessageModel.
 */
using System;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Model;
namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Interactor
{
    public interface IClansTournamentsMachineWidgetReceivedInteractor
    {
        event Action<ClansTournamentsMachineWidgetMessageModel> NewMessageReady;
    }
}
