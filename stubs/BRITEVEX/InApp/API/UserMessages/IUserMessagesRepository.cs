// Stand-in for the in-app API's user messages store contract (BRITEVEX.InApp.API.UserMessages.IUserMessagesRepository):
// the player's messages from the server, by where they are shown.
using System;
using System.Collections.Generic;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.InApp.API.UserMessages
{
    public interface IUserMessagesRepository
    {
        /// <summary>Raised after each update that changed the messages.</summary>
        event Action<IUserMessagesRepository> UserMessagesUpdated;

        UserMessageModel[] InApps { get; }

        UserMessageModel[] NewsFeed { get; }

        UserMessageModel[] ClanLobbyBanners { get; }

        UserMessageModel[] PaymentBanners { get; }

        /// <summary>No message ids, for an update that removes none.</summary>
        IReadOnlyCollection<long> EmptyRemoveList { get; }

        /// <summary>
        /// Adds the messages (a message already held is replaced) and removes the ids listed; with replaceAll the
        /// messages become all the repository holds.
        /// </summary>
        void UpdateMessages(UserMessageModel[] messages, IReadOnlyCollection<long> removeIds, bool replaceAll);
    }
}
