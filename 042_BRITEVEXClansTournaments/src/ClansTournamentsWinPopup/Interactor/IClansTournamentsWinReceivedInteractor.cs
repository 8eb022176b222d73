/*
 * Declares a message queue facade. HasNewMessages reports pending items, NewMessageReady signals
 * an arrival, and DequeueMessages returns a single message view model.
 */
using System;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;
namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Interactor
{
    public interface IClansTournamentsWinReceivedInteractor
    {
        bool HasNewMessages { get; }

        event Action NewMessageReady;

        IClansTournamentsWinMessageViewModel DequeueMessages();
    }
}
