// The chests' progression messages (registered by 123's ClansArenaModule as IChestProgressionService): the messages it
// holds, read and removed in their order; no file in the tree hands it one.
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Clans.API.Chests.Model;
using BRITEVEX.Clans.Arena.Chests.Service;

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public class ChestProgressionService : IChestProgressionService
    {
        private readonly List<IChestProgressionMessageModel> _messages = new List<IChestProgressionMessageModel>();

        public event Action MessageReceived = delegate { };

        public bool HasAnyMessage => _messages.Count > 0;

        public IChestProgressionMessageModel ReadFirstMessage() => _messages.FirstOrDefault();

        public bool HasMessage(IChestProgressionMessageModel message) => _messages.Contains(message);

        public void RemoveMessage(IChestProgressionMessageModel message) => _messages.Remove(message);

        public void Dispose() => _messages.Clear();
    }
}
