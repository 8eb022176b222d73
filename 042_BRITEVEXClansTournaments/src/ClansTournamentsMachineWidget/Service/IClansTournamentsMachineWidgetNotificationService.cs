/*
 * Declares a disposable notification service that raises MessageReceived with a
 * ClansTournamentsMachineWidgetMessageDto. Dispose comes from IDisposable.
 */
using System;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Dto;
namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Service
{
    public interface IClansTournamentsMachineWidgetNotificationService : IDisposable
    {
        event Action<ClansTournamentsMachineWidgetMessageDto> MessageReceived;
    }
}
