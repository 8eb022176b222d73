/*
 * Waits for a gift cards message within the configured timeout, turns it into event args and
 * enqueues them in the regular storage for later display. Every exception, including the
 * TimeoutException from the awaiter, is logged and swallowed, so the task returned by Execute
 * always completes normally and nothing is enqueued on failure.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.CardsReceived.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Command
{
    internal class StoreCardsGiftCommand : IStoreCardsGiftCommand
    {
        private readonly IRegularCardsReceivedStorageMutable _storage;
        private readonly ICardsReceivedEventArgsBuilder _eventArgsBuilder;
        private readonly ICardsGiftAwaiter _cardsGiftAwaiter;
        private readonly ICardsGiftSettingsProvider _settingsProvider;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoreCardsGiftCommand));

        public StoreCardsGiftCommand(IRegularCardsReceivedStorageMutable storage,
            ICardsReceivedEventArgsBuilder eventArgsBuilder, ICardsGiftAwaiter cardsGiftAwaiter,
            ICardsGiftSettingsProvider settingsProvider)
        {
            _storage = storage;
            _eventArgsBuilder = eventArgsBuilder;
            _cardsGiftAwaiter = cardsGiftAwaiter;
            _settingsProvider = settingsProvider;
        }

        public async Task Execute()
        {
            try
            {
                var timeOut = _settingsProvider.GiftTimeOut;
                var message = await _cardsGiftAwaiter.WaitForGiftCards(timeOut);

                // A null message ends the command quietly, without enqueuing anything.
                if (message == null) return;

                var eventArgs = _eventArgsBuilder.Build(message);
                _storage.EnqueueMessage(eventArgs);
            }
            catch (Exception e)
            {
                Log.Error("Awaiting for GIFT cards message failed.", e);
            }
        }
    }
}
