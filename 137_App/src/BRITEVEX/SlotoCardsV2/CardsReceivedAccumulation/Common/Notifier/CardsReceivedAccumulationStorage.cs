using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Api.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Settings;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Trigger;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Notifier
{
    /// <summary>
    /// The cards messages held back for accumulation, queued by their trigger type (in the order they came).
    /// </summary>
    internal class CardsReceivedAccumulationStorage : ICardsReceivedAccumulationStorage
    {
        private readonly ConcurrentQueue<CardsReceivedEventArgs> _messages = new ConcurrentQueue<CardsReceivedEventArgs>();
        private readonly object _lock = new object();

        public CardsReceivedEventArgs[] GetMessages() => _messages.ToArray();

        public CardsReceivedEventArgs[] GetMessagesByTriggerType(string triggerType) =>
            _messages.Where(m => m.TriggerType == triggerType).ToArray();

        public void EnqueueMessage(CardsReceivedEventArgs message) => _messages.Enqueue(message);

        /// <summary>The first message of the trigger type, taken out (null when there is none); the others keep their order.</summary>
        public CardsReceivedEventArgs DequeueMessage(string triggerType)
        {
            lock (_lock)
            {
                CardsReceivedEventArgs found = null;
                var count = _messages.Count;
                for (var i = 0; i < count && _messages.TryDequeue(out var message); i++)
                {
                    if (found == null && message.TriggerType == triggerType)
                        found = message;
                    else
                        _messages.Enqueue(message);
                }
                return found;
            }
        }

        /// <summary>The number of cards held back, by trigger type.</summary>
        public Dictionary<string, int> GetAccumulatedCardsCount() =>
            _messages.GroupBy(m => m.TriggerType).ToDictionary(g => g.Key, g => g.Sum(m => m.AffectedCardIds?.Length ?? 0));

        public string[] GetAccumulatedMessegeTriggerTypes() => _messages.Select(m => m.TriggerType).Distinct().ToArray();
    }
}
