using System.Collections.Concurrent;
using System.Linq;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Storage
{
    /// <summary>
    /// FIFO of the clan album's received-cards messages, kept per signed-in session; the clan screens read the newest
    /// one and the count of cards queued.
    /// </summary>
    internal class ClansCardsReceivedStorage : IClansCardsReceivedStorage
    {
        private readonly ConcurrentQueue<CardsReceivedEventArgs> _messages = new ConcurrentQueue<CardsReceivedEventArgs>();

        public CardsReceivedEventArgs[] GetMessages() => _messages.ToArray();

        public void EnqueueMessage(CardsReceivedEventArgs message) => _messages.Enqueue(message);

        public CardsReceivedEventArgs DequeueMessage()
        {
            _messages.TryDequeue(out var message);
            return message;
        }

        public CardsReceivedEventArgs GetLastMessage() => _messages.LastOrDefault();

        public int GetAccumulatedCardsCount() => _messages.Sum(m => m.AffectedCardIds?.Length ?? 0);
    }
}
