/*
 * Listens for cards-received messages from the observer and queues the regular ones in storage as
 * event args. StartHandleReceivedCards must run before messages can arrive. It initializes the
 * observer with the minimum supported album and a set of trigger names, then subscribes.
 * StopHandleReceivedCards reverses that order: it unsubscribes first, then deinitializes the
 * observer.
 */
using BRITEVEX.SlotoCardsV2.API.Model;
using BRITEVEX.SlotoCardsV2.CardsReceived.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Messaging
{
    internal class RegularCardsReceivedMessageObserveStrategy : ICardsReceivedMessageObserveStrategy
    {
        readonly ICardsReceivedMessageObserver _regularCardsMessageObserver;
        readonly IRegularCardsReceivedStorageMutable _regularCardsReceivedStorage;
        readonly ICardsReceivedEventArgsBuilder _eventArgsBuilder;

        public RegularCardsReceivedMessageObserveStrategy(ICardsReceivedMessageObserver regularCardsMessageObserver,
            IRegularCardsReceivedStorageMutable regularCardsReceivedStorage,
            ICardsReceivedEventArgsBuilder eventArgsBuilder)
        {
            _regularCardsMessageObserver = regularCardsMessageObserver;
            _regularCardsReceivedStorage = regularCardsReceivedStorage;
            _eventArgsBuilder = eventArgsBuilder;
        }

        public void StartHandleReceivedCards()
        {
            // The four trigger strings are handed to the observer together with the minimum album
            // setting. The handler below does not check them again; it filters only the shiny
            // trigger.
            _regularCardsMessageObserver.InitializeWithNotSupportedTriggerTypes(SlotoCardsV2Settings.MinimumSupportedAlbum,
                "GIFT",
                "CLANS_ALBUM",
                "SLOTOSHOW",
                "SHINY_REGULAR_RECOMPENSE");
            _regularCardsMessageObserver.CardsReceived += OnRegularCardsReceived;
        }

        public void StopHandleReceivedCards()
        {
            _regularCardsMessageObserver.CardsReceived -= OnRegularCardsReceived;
            _regularCardsMessageObserver.Deinitialize();
        }


        /// <summary>
        /// Returns true for every message, including ignored ones. Shiny-collectible messages are
        /// dropped before any event args are built. All other messages are built into event args
        /// and enqueued in the mutable storage.
        /// </summary>
        bool OnRegularCardsReceived(CardsReceivedMessage message)
        {
            if (message.triggerType == "COLLECTIBLES_SHINY")
            {
                return true;
            }

            var eventArgs = _eventArgsBuilder.Build(message);
            _regularCardsReceivedStorage.EnqueueMessage(eventArgs);
            return true;
        }
    }
}
