/*
 * Holds the latest restore-your-balance offer pushed through the messenger and reports offer
 * declines. The constructor starts a messenger subscription that replays the latest message. Each
 * message replaces the stored model and raises RestoreYourBalanceReceived. GetLastUnhandledModel
 * hands that model over once and resets the slot to Empty, and Dispose marks the service disposed
 * and drops the subscription token.
 */
using System;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using Messaging;
using SF.Common.Utils;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Messaging;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RestoreYourBalance.API;
using BRITEVEX.RestoreYourBalance.Model;
using BRITEVEX.RestoreYourBalance.Tracking;
using Monosyne.Ext;

namespace BRITEVEX.RestoreYourBalance.Service
{
    public class RestoreYourBalanceService : IRestoreYourBalanceService, IDisposable
    {
        private const string RestoreYourBalanceMessageType = "ryb";

        private readonly IRestoreYourBalanceApi _restoreYourBalanceApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly SlotomaniaAnalytics _analytics;
        private IDisposable _messengerSubscriptionToken;
        /// <summary>
        /// Volatile because Dispose writes it and the subscribe continuation reads it after its
        /// await resumes.
        /// </summary>
        private volatile bool _disposed;
        private RestoreYourBalanceModel _lastRestoreYourBalanceModel;

        /// <summary>
        /// Starts with an empty handler so Invoke never meets a null delegate, even with no
        /// subscribers.
        /// </summary>
        public event Action RestoreYourBalanceReceived = () => { };

        public RestoreYourBalanceService(IRestoreYourBalanceApi restoreYourBalanceApi, IExecutionStrategies executionStrategies, ISlotomaniaMessagingService messagingService, SlotomaniaAnalytics analytics)
        {
            _restoreYourBalanceApi = restoreYourBalanceApi;
            _executionStrategies = executionStrategies;
            _messagingService = messagingService;
            _analytics = analytics;
            _lastRestoreYourBalanceModel = RestoreYourBalanceModel.Empty;

            SubscribeForRestoreYourBalanceMessages();
        }

        public async Task SendDeclineOffer(RestoreYourBalanceModel model, OfferDeclineReason declineReason, string paymentPageId)
        {
            // The decline reason goes to analytics as its integer value in decimal; for example,
            // an enum value of 2 becomes "2".
            var offerDeclineReason = ((int)declineReason).ToString("D");

            _analytics.LogEvent(ES.RybOfferDeclineEvent(offerDeclineReason, 
                                                        paymentPageId, 
                                                        PaymentPageType.RestoreYourBalance.ToString(), 
                                                        model.offerUuid, 
                                                        model.maxBalance.ToCommaSeparatedStringWithFractional(), 
                                                        model.minThreshold.ToCommaSeparatedStringWithFractional()));

            // The API call runs under the execution strategy's IgnoreException for AppException.
            // The analytics event above is logged before the call, whatever its outcome.
            await Exec.AsyncBlock(() => _restoreYourBalanceApi.SendDeclineOffer(model, declineReason))
                .With(func => _executionStrategies.IgnoreException<AppException, object>(func))
                .Build()
                .ConfigureAwait(false);
        }

        public void Dispose()
        {
            _disposed = true;
            UnsubscribeForRestoreYourBalanceMessages();
        }

        /// <summary>
        /// The method is async void, so the constructor returns before the subscription exists. If
        /// Dispose runs in the meantime, it has no token to drop yet, so the token that arrives
        /// later is disposed at once instead of being stored.
        /// </summary>
        private async void SubscribeForRestoreYourBalanceMessages()
        {            
            var token = await _messagingService.Messenger.Subscribe<RestoreYourBalanceModel>(HandleRestoreYourBalanceMessage, RestoreYourBalanceMessageType, MessageReplayMode.ReplayLatest);
            if (_disposed)
            {
                token.DisposeIfNotNull();
                return;
            }
            _messengerSubscriptionToken = token;
        }

        private void UnsubscribeForRestoreYourBalanceMessages()
        {
            _messengerSubscriptionToken.DisposeIfNotNull();
        }

        /// <summary>
        /// Only the latest payload is kept, so a second message before a read overwrites the first;
        /// the message is always reported as handled.
        /// </summary>
        private Task<bool> HandleRestoreYourBalanceMessage(Message<RestoreYourBalanceModel> message)
        {
            var restoreYourBalanceModel = message.Payload;

            _lastRestoreYourBalanceModel = restoreYourBalanceModel;
            RestoreYourBalanceReceived.Invoke();

            return Task.FromResult(true);
        }

        /// <summary>
        /// Read-and-clear: a second call without a new message returns Empty, which the controller
        /// treats as nothing pending.
        /// </summary>
        public RestoreYourBalanceModel GetLastUnhandledModel()
        {
            var model = _lastRestoreYourBalanceModel;
            _lastRestoreYourBalanceModel = RestoreYourBalanceModel.Empty;

            return model;
        }
    }
}
