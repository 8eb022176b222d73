/*
 * Waits, up to a timeout, for the first cards-received message of gift type. WaitForGiftCards
 * subscribes a filter to the messaging service, on a topic chosen by the storage-service feature
 * flag at subscribe time, and races the first accepted message against a delay. The subscription
 * is disposed whichever side finishes first; on timeout the pending task is cancelled and a
 * TimeoutException is thrown, otherwise the message is returned.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.API.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using BRITEVEX.SlotoCardsV2.Common.Helper;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Command
{
    internal class CardsGiftAwaiter : ICardsGiftAwaiter
    {
        private readonly IMessagingService _messagingService;
        private readonly IFeatureProvider _featureProvider;

        public CardsGiftAwaiter(IMessagingService messagingService, IFeatureProvider featureProvider)
        {
            _messagingService = messagingService;
            _featureProvider = featureProvider;
        }

        private bool IsStorageServiceAvailable => _featureProvider
            .IsFeatureIdEnabled(GameFeatureString.CollectiblesStorageService);

        public async Task<CardsReceivedMessage> WaitForGiftCards(TimeSpan timeOut)
        {
            var waitForGiftCompletionSource = new TaskCompletionSource<CardsReceivedMessage>();
            var subscriptionToken = Subscribe(message =>
            {
                // A message is rejected when any affected album is below the minimum supported
                // one; an empty album list passes this check.
                if (message.affectedAlbums.Any(a => a < SlotoCardsV2Settings.MinimumSupportedAlbum))
                    return false;

                if (message.triggerType != "GIFT") //We are interested only on GIFT
                    return false;

                // TrySetResult keeps the first accepted message; a later match before
                // unsubscribing does not throw and does not replace it.
                waitForGiftCompletionSource.TrySetResult(message);
                return true;
            });

            var giftMessageReceivedTask = waitForGiftCompletionSource.Task;
            var timeoutTask = Task.Delay(timeOut);
            var timeoutCts = TaskUtils.CancelOnTaskCompletedSource(timeoutTask);

            var completedTask = await Task.WhenAny(giftMessageReceivedTask, timeoutTask);
            Unsubscribe(subscriptionToken);
        
            // For example, with a 20 second timeout and no GIFT message, the delay wins, the
            // subscription is disposed, the pending task is cancelled and the caller gets a
            // TimeoutException.
            if (completedTask == timeoutTask)
            {
                waitForGiftCompletionSource.TrySetCanceled(timeoutCts.Token);
                throw new TimeoutException("Waiting for GIFT collectibles message was timed out in " + timeOut + " s.");
            }

            // The message task has already completed here, so this await returns the message at
            // once.
            return await giftMessageReceivedTask;
        }

        private IDisposable Subscribe(Func<CardsReceivedMessage, bool> handler) => IsStorageServiceAvailable
            ? _messagingService.Subscribe(handler, topic: "collectibles.storage.cardsReceived")
            : _messagingService.Subscribe(handler, topic: "collectiblesCardsReceived");

        private void Unsubscribe(IDisposable subscription)
        {
            subscription.Dispose();
        }
    }
}
