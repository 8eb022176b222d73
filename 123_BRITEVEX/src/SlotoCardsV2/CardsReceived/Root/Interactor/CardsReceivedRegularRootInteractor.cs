/*
 * Reads queued cards-received events from storage. HasReceivedCards counts a snapshot of the
 * queue. DequeueReceivedCards copies the queue, dequeues once per copied item and returns the
 * copy.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.CardsReceived.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Root.Interactor
{
    internal class CardsReceivedRegularRootInteractor : ICardsReceivedRegularRootInteractor
    {
        readonly IRegularCardsReceivedStorageMutable _storage;
        public CardsReceivedRegularRootInteractor(IRegularCardsReceivedStorageMutable storage)
        {
            _storage = storage;
        }
        public bool HasReceivedCards => _storage.CardsReceivedEventArgs.Count() > 0;
        public CardsReceivedEventArgs[] DequeueReceivedCards()
        {
            // Only as many items as were copied are removed, so events enqueued after the copy
            // stay queued for a later pass.
            var eventsArgs = _storage.CardsReceivedEventArgs.ToArray();
            for (var i = 0; i < eventsArgs.Length; i++)
            {
                _storage.DequeueMessage();
            }

            return eventsArgs;
        }
    }
}
