/*
 * Declares a notification service with Subscribe and Unsubscribe methods and a MessageReceived
 * event that carries a ClansTournamentsWinMessageModel.
 */
using System;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;
namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Service
{
    public interface IClansTournamentsWinNotificationsService
    {
        void Subscribe();
        void Unsubscribe();

        event Action<ClansTournamentsWinMessageModel> MessageReceived;
    }
}
