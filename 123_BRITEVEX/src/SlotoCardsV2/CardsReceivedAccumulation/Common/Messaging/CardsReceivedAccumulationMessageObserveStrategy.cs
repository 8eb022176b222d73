/*
 * Feeds incoming card messages into the accumulation flow. Start configures the message observer
 * with the minimum supported album and the trigger types from the settings, then subscribes; Stop
 * unsubscribes and deinitializes. Each message becomes event args, which are queued in the
 * accumulation storage and used to start loading the affected album state. The message's trigger
 * type then schedules an accumulation trigger.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.API.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Settings;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Trigger;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Messaging
{
    internal class CardsReceivedAccumulationMessageObserveStrategy : ICardsReceivedMessageObserveStrategy
    {
        private static readonly Logger Log =
            LogManager.Default.GetLogger("CardsReceivedAccumulationMessageObserveStrategy");

        private readonly ICardsReceivedMessageObserver _cardsMessageObserver;
        private readonly ICardsReceivedAccumulationStorage _cardsReceivedStorage;
        private readonly ICardsReceivedAccumulationSettings _accumulationSettings;
        private readonly ICardsReceivedEventArgsBuilder _eventArgsBuilder;
        private readonly IAffectedCardsLoader _affectedCardsLoader;
        private readonly ICardsReceivedAccumulationTrigger _accumulationTrigger;

        public CardsReceivedAccumulationMessageObserveStrategy(
            ICardsReceivedMessageObserver cardsMessageObserver,
            ICardsReceivedAccumulationStorage cardsReceivedStorage,
            ICardsReceivedAccumulationSettings accumulationSettings,
            ICardsReceivedEventArgsBuilder eventArgsBuilder,
            IAffectedCardsLoader affectedCardsLoader,
            ICardsReceivedAccumulationTrigger accumulationTrigger)
        {
            _cardsMessageObserver = cardsMessageObserver;
            _cardsReceivedStorage = cardsReceivedStorage;
            _accumulationSettings = accumulationSettings;
            _eventArgsBuilder = eventArgsBuilder;
            _affectedCardsLoader = affectedCardsLoader;
            _accumulationTrigger = accumulationTrigger;
        }

        public void StartHandleReceivedCards()
        {
            // Only trigger types present in MessageTriggerConfigs are handed to the observer.
            var messageTriggerTypes = _accumulationSettings
                .MessageTriggerConfigs
                .Select(x => x.CardsTriggerType)
                .ToArray();

            _cardsMessageObserver.InitializeWithSupportedTriggerTypes(
                SlotoCardsV2Settings.MinimumSupportedAlbum,
                messageTriggerTypes);
            // Subscribes after initialization. Calling Start twice without Stop adds the handler
            // twice, so each message would be queued twice.
            _cardsMessageObserver.CardsReceived += OnCardsReceived;
        }

        public void StopHandleReceivedCards()
        {
            // Unsubscribing first means no message reaches the handler while the observer is being
            // deinitialized.
            _cardsMessageObserver.CardsReceived -= OnCardsReceived;
            _cardsMessageObserver.Deinitialize();
        }

        private bool OnCardsReceived(CardsReceivedMessage message)
        {
            // These null checks guard only the log line.
            if (message?.cardPayload?.cards != null)
            {
                Log.Info($"Received message for accumulation with {message.cardPayload.cards.Length} cards.");
            }

            var eventArgs = _eventArgsBuilder.Build(message);

            // The message is stored before the trigger is scheduled below.
            _cardsReceivedStorage.EnqueueMessage(eventArgs);
            // The returned task is not awaited, so the handler goes on to schedule the trigger
            // without waiting for the album state load.
            UpdateAlbumState(eventArgs);
            _accumulationTrigger.ScheduleAccumulationTrigger(message.triggerType);

            // Returns true for every message that gets this far.
            return true;
        }

        private async Task<Unit> UpdateAlbumState(CardsReceivedEventArgs eventArgs)
        {
            await _affectedCardsLoader.LoadAlbumState(eventArgs);
            return Unit.Nothing;
        }
    }
}
