/*
 * Thread-safe FIFO queue of cards-received event args. Readers get array snapshots, and dequeueing
 * removes items from the front. Enqueueing raises NewItemsAdded with the added item after it is
 * queued.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Monosyne;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Storage
{
    public class RegularCardsReceivedStorage : IRegularCardsReceivedStorageMutable
    {
        readonly ConcurrentQueue<CardsReceivedEventArgs> _cardCardsReceivedEventArgs;
        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check even with no
        /// subscribers.
        /// </summary>
        public event System.Action<CardsReceivedEventArgs> NewItemsAdded = _ => { };


        public RegularCardsReceivedStorage()
        {
            _cardCardsReceivedEventArgs = new ConcurrentQueue<CardsReceivedEventArgs>();
        }


        /// <summary>
        /// Each read of this property builds a new array copy of the queue.
        /// </summary>
        public IReadOnlyCollection<CardsReceivedEventArgs> CardsReceivedEventArgs => GetMessages();
        public CardsReceivedEventArgs[] GetMessages() => _cardCardsReceivedEventArgs.ToArray();
        public void EnqueueMessage(CardsReceivedEventArgs eventArgs)
        {
            _cardCardsReceivedEventArgs.Enqueue(eventArgs);
            NewItemsAdded(eventArgs);
        }

        public CardsReceivedEventArgs DequeueMessage()
        {
            // On an empty queue TryDequeue fails and the default value is returned instead of
            // throwing.
            _cardCardsReceivedEventArgs.TryDequeue(out var eventArgs);
            return eventArgs;
        }
    }
}
