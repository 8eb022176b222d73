// Counts the live posts ("wall.messages") of each wall that other members made, until the wall is read (Reset); tells
// each change.
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Wall.Model;

namespace BRITEVEX.Wall.Service
{
    public class WallMessagesCounterService : IWallMessagesCounterService
    {
        private readonly IReceivingWallMessagesService _receivingService;
        private readonly Dictionary<string, int> _counts = new Dictionary<string, int>();

        public event Action<string, int> CounterChanged = delegate { };

        public WallMessagesCounterService(IReceivingWallMessagesService receivingService)
        {
            _receivingService = receivingService;
            _receivingService.MessagesReceived += OnMessagesReceived;
        }

        public int GetCount(string wallId) => wallId != null && _counts.TryGetValue(wallId, out var count) ? count : 0;

        public void Reset(string wallId)
        {
            if (wallId == null || !_counts.Remove(wallId))
                return;
            CounterChanged(wallId, 0);
        }

        private void OnMessagesReceived(GettingWallMessagesResponseModel messages)
        {
            int added = messages.Messages.Count(message => !message.UserModel.IsOwn);
            if (added == 0)
                return;
            _counts[messages.WallId] = GetCount(messages.WallId) + added;
            CounterChanged(messages.WallId, _counts[messages.WallId]);
        }

        public void Dispose()
        {
            _receivingService.MessagesReceived -= OnMessagesReceived;
        }
    }
}
