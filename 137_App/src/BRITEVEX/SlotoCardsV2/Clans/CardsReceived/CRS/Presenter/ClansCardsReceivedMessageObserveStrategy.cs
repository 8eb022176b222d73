/*
 * Connects the shared cards-received message observer to the clan queue. Starting limits the
 * observer to the clan trigger type and then subscribes. Each received message is turned into
 * event args, appended to the clan storage, and followed by a request to schedule the clan flow.
 * Stopping unsubscribes and then deinitializes the observer. Start and Stop go in pairs: calling
 * Start twice adds the handler twice, so each message would be enqueued twice.
 */
using BRITEVEX.SlotoCardsV2.API.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Storage;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Triggers;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Presenter
{
    /// <summary>
    /// Takes the cards messages of the clan album ("CLANS_ALBUM") into the clan cards-received queue and schedules the
    /// clan cards-received flow (the lobby or slot delay of its config).
    /// </summary>
    internal class ClansCardsReceivedMessageObserveStrategy : ICardsReceivedMessageObserveStrategy
    {
        /// <summary>
        /// The only trigger type this strategy registers with the observer.
        /// </summary>
        private const string ClansTriggerType = "CLANS_ALBUM";

        private readonly ICardsReceivedMessageObserver _messageObserver;
        private readonly IClansCardsReceivedStorage _storage;
        private readonly ICardsReceivedEventArgsBuilder _eventArgsBuilder;
        private readonly IClansCardsReceivedScheduledTrigger _scheduledTrigger;

        public ClansCardsReceivedMessageObserveStrategy(ICardsReceivedMessageObserver messageObserver,
            IClansCardsReceivedStorage storage, ICardsReceivedEventArgsBuilder eventArgsBuilder,
            IClansCardsReceivedScheduledTrigger scheduledTrigger)
        {
            _messageObserver = messageObserver;
            _storage = storage;
            _eventArgsBuilder = eventArgsBuilder;
            _scheduledTrigger = scheduledTrigger;
        }

        public void StartHandleReceivedCards()
        {
            // The observer is initialized with the shared minimum supported album before the
            // handler is subscribed.
            _messageObserver.InitializeWithSupportedTriggerTypes(SlotoCardsV2Settings.MinimumSupportedAlbum, new[] { ClansTriggerType });
            _messageObserver.CardsReceived += OnCardsReceived;
        }

        public void StopHandleReceivedCards()
        {
            // Unsubscribing comes before deinitializing, the reverse of the start order.
            _messageObserver.CardsReceived -= OnCardsReceived;
            _messageObserver.Deinitialize();
        }

        /// <summary>
        /// Returns true for every message it is handed. The enqueue comes before the schedule
        /// request, so the message is already in storage when the schedule is requested.
        /// </summary>
        private bool OnCardsReceived(CardsReceivedMessage message)
        {
            _storage.EnqueueMessage(_eventArgsBuilder.Build(message));
            _scheduledTrigger.ScheduleClansCardsReceived();
            return true;
        }
    }
}
