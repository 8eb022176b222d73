// Stand-in for the in-app API's user messages store (BRITEVEX.InApp.API.UserMessages.UserMessagesRepository): the
// signed-in player's messages in memory, each in the list of its placement, in the order they came.
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.InApp.API.UserMessages
{
    public class UserMessagesRepository : IUserMessagesRepository
    {
        private static readonly IReadOnlyCollection<long> NoIds = new long[0];

        private readonly object _lock = new object();
        private readonly List<UserMessageModel> _messages = new List<UserMessageModel>();

        public event Action<IUserMessagesRepository> UserMessagesUpdated = repository => { };

        public UserMessageModel[] InApps => Of(UserMessagePlacement.InApp);

        public UserMessageModel[] NewsFeed => Of(UserMessagePlacement.NewsFeed);

        public UserMessageModel[] ClanLobbyBanners => Of(UserMessagePlacement.ClanLobbyBanner);

        public UserMessageModel[] PaymentBanners => Of(UserMessagePlacement.PaymentBanner);

        public IReadOnlyCollection<long> EmptyRemoveList => NoIds;

        public void UpdateMessages(UserMessageModel[] messages, IReadOnlyCollection<long> removeIds, bool replaceAll)
        {
            bool changed;
            lock (_lock)
            {
                var before = _messages.ToArray();
                if (replaceAll)
                    _messages.Clear();
                _messages.RemoveAll(m => removeIds.Contains(m.Id));
                foreach (var message in messages)
                {
                    var index = _messages.FindIndex(m => m.Id == message.Id);
                    if (index >= 0)
                        _messages[index] = message;
                    else
                        _messages.Add(message);
                }
                changed = !before.SequenceEqual(_messages);
            }
            if (changed)
                UserMessagesUpdated(this);
        }

        private UserMessageModel[] Of(UserMessagePlacement placement)
        {
            lock (_lock)
                return _messages.Where(m => m.Placement == placement).ToArray();
        }
    }
}
