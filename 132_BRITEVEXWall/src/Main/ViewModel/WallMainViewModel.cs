/*
 * Keeps wall messages in one list per channel and serves them per tab, where each tab maps to a
 * set of channels. Initialize must run first: it creates an empty list for each supported channel
 * and stores the tab map, and messages for channels without a list are dropped. AddMessages merges
 * incoming messages by id, keeps the lists bounded by the configured maximum, and raises
 * ActiveItemsCounterUpdated for each tab whose channels changed. The counts are computed over the
 * capped, timestamp-sorted tab view that GetMessages returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SF.Common.Utils;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Challenge;
using BRITEVEX.Wall.WallTrade.Model;

namespace BRITEVEX.Wall.Main.ViewModel
{
    public class WallMainViewModel : IWallMainViewModel
    {
        private readonly WallSettings _wallSettings;
        private readonly object _lockObject = new object();

        public event Action<WallTab, int> ActiveItemsCounterUpdated = delegate { };

        private readonly Dictionary<string, List<IWallMessageModel>> _channelToMessages =
            new Dictionary<string, List<IWallMessageModel>>();

        /// <summary>
        /// Replaced in Initialize by the map from the start parameters; until then every tab lookup
        /// misses.
        /// </summary>
        private Dictionary<WallTab, string[]> _tabToChannels =
            new Dictionary<WallTab, string[]>();

        public WallMainViewModel(WallSettings wallSettings)
        {
            _wallSettings = wallSettings;
        }

        public void Initialize(WallStartParameters wallStartParameters)
        {
            InitChannelToMessagesDictionary(wallStartParameters.Channels);
            _tabToChannels = wallStartParameters.TabToChannels;
        }

        public void AddMessages(IWallMessageModel[] messages)
        {
            foreach (var messageModel in messages)
            {
                if (!_channelToMessages.TryGetValue(messageModel.ChannelName, out List<IWallMessageModel> channelMessages))
                    continue;
                // A message with a known id replaces the old one at the same position; only new
                // ids are appended.
                var existMessageIdx = channelMessages.FindIndex(m => m.MessageId == messageModel.MessageId);
                if (existMessageIdx >= 0)
                {
                    channelMessages[existMessageIdx] = messageModel;
                }
                else
                {
                    // Trimming happens before the append, so a channel list can reach
                    // MaxMessagesCount + 1. With a limit of 50, a list of 50 is not cut and grows
                    // to 51; the next new message cuts it back to 50 and then adds one.
                    CutExtraLimitMessages(channelMessages);
                    channelMessages.Add(messageModel);
                }
            }

            // Runs once for the whole batch after all merges, so each affected tab raises its
            // counter at most once per call.
            RecalculateActiveItems(messages);
        }

        public List<IWallMessageModel> GetMessages(WallTab tab)
        {
            if (!_tabToChannels.TryGetValue(tab, out string[] channels))
                return new List<IWallMessageModel>();
            var messages = GetMessagesForChannels(channels);
            // The channel lists are concatenated and then sorted oldest first, so the cut below
            // drops the oldest messages. With a limit of 100 and channels holding 80 and 60
            // messages, the 40 earliest are removed. The returned list is new, so trimming it
            // leaves the stored lists untouched.
            messages = messages.OrderBy(model => model.TimestampMs).ToList();
            CutExtraLimitMessages(messages);
            return messages;
        }

        public IWallMessageModel[] GetLastMessagesInTab(WallTab tab)
        {
            if (!_tabToChannels.TryGetValue(tab, out string[] channels))
                return Array.Empty<IWallMessageModel>();
            var lastMessages = new List<IWallMessageModel>();
            foreach (var ch in channels)
            {
                if (!_channelToMessages.TryGetValue(ch, out var channelMessages)) continue;
                // Takes the last entry in the list: the most recently appended one, or one
                // replaced in place. This is not always the one with the latest timestamp.
                var lastMessage = channelMessages.LastOrDefault();
                if (lastMessage != null)
                    lastMessages.Add(lastMessage);
            }

            return lastMessages.ToArray();
        }

        public bool IsChannelInTab(WallTab tab, string channel)
        {
            return _tabToChannels.TryGetValue(tab, out var channels) && channels.Contains(channel);
        }

        public void RefreshActiveItemsCounters()
        {
            // Raises all three counters, regardless of which channels changed.
            ActiveItemsCounterUpdated(WallTab.Bonuses, GetActiveBonusesCount());
            ActiveItemsCounterUpdated(WallTab.Requests, GetActiveRequestsCount());
            ActiveItemsCounterUpdated(WallTab.Challenges, GetActiveChallengesCount());
        }

        private int GetActiveChallengesCount()
        {
            var challenges = GetMessages(WallTab.Challenges);
            return challenges.Count(message =>
                message is WallChallengeBonusMessageModel model
                &&
                model.State == WallInteractiveItemState.Active
            );
        }
        
        private void RecalculateActiveItems(IWallMessageModel[] messages)
        {
            // A channel mapped to several tabs triggers a recount for each of them.
            string[] changedChannels = messages.Select(message => message.ChannelName).Distinct().ToArray();
            if (changedChannels.Any(ch => IsChannelInTab(WallTab.Bonuses, ch)))
                ActiveItemsCounterUpdated(WallTab.Bonuses, GetActiveBonusesCount());
            if (changedChannels.Any(ch => IsChannelInTab(WallTab.Requests, ch)))
                ActiveItemsCounterUpdated(WallTab.Requests, GetActiveRequestsCount());
            if (changedChannels.Any(ch => IsChannelInTab(WallTab.Challenges, ch)))
                ActiveItemsCounterUpdated(WallTab.Challenges, GetActiveChallengesCount());
        }

        private int GetActiveBonusesCount()
        {
            var bonuses = GetMessages(WallTab.Bonuses);
            return bonuses.Count(message =>
                message is WallBonusMessageModel model
                &&
                model.BonusData.State == WallInteractiveItemState.Active
            );
        }

        private int GetActiveRequestsCount()
        {
            var requestsAndTradeOffers = GetMessages(WallTab.Requests);
            // && binds tighter than ||, so every WallRequestMessageModel is counted whatever its
            // state. Trade requests count only when they are active and the user is not the
            // requester.
            return requestsAndTradeOffers.Count(message =>
                message is WallRequestMessageModel ||
                message is WallTradeRequestModel model &&
                model.GetState() == WallInteractiveItemState.Active && !model.IsRequester
            );
        }

        private List<IWallMessageModel> GetMessagesForChannels(string[] channels)
        {
            var result = new List<IWallMessageModel>();
            foreach (var ch in channels)
            {
                if (_channelToMessages.TryGetValue(ch, out List<IWallMessageModel> channelMessages))
                {
                    result.AddRange(channelMessages);
                }
            }

            return result;
        }

        private void CutExtraLimitMessages(List<IWallMessageModel> messages)
        {
            // Removes from the front: the earliest-added entries of a channel list, or the oldest
            // timestamps in the sorted list from GetMessages.
            if (messages.Count > _wallSettings.MaxMessagesCount)
            {
                var removeCount = messages.Count - _wallSettings.MaxMessagesCount;
                Monosyne.Src.Utils.Guard.EnsureThread(Monosyne.Src.Utils.Guard.ThreadType.MainThread);
                lock (_lockObject)
                {
                    messages.RemoveRange(0, removeCount);
                }
            }
        }

        private void InitChannelToMessagesDictionary(string[] supportedChannels)
        {
            // Dictionary.Add throws on a repeated channel name, including a name already added by
            // an earlier Initialize call.
            supportedChannels.Each(ch => _channelToMessages.Add(ch, new List<IWallMessageModel>()));
        }
    }
}
