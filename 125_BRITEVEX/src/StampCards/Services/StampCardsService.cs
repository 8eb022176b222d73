/*
 * Tracks stamp rewards and the active stamp card for an authenticated session. The constructor
 * starts messaging subscriptions in the background. "bonus.created" messages for LuckyStampCard1
 * bonuses queue completed-card rewards and raise OnBonusReady. "stamps.granted" messages queue
 * stamp rewards and raise StampRewarded, but that subscription is made only if the mini-game
 * feature is off when subscribing. Consumers should check HasStampReward or HasCardCompletedReward
 * before dequeuing. GetActiveStampCard fetches cards, builds models, raises OnCardUpdated with the
 * first card and returns it, or returns null when there are no cards or the request fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using Messaging;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Messaging;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.Api.Dto;
using BRITEVEX.StampCards.Dto;
using BRITEVEX.StampCards.Model;
using BRITEVEX.StampCards.Model.Builder;
using BRITEVEX.TextResources;
using XLog;

namespace BRITEVEX.StampCards.Services
{
    public class StampCardsService : IStampCardsService, IDisposable
    {
        private const string BonusCreatedMessageType = "bonus.created";
        private const string StampRewardMessageType = "stamps.granted";

        private readonly IStampCardsApi _stampCardsApi;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IStampMiniGameModelBuilder _builder;
        private readonly IStampCardModelBuilder _cardModelBuilder;
        private readonly IFeatureProvider _featureProvider;

        /// <summary>
        /// Stays null until both awaits in SubscribeMessaging finish, which is why Dispose checks
        /// for null.
        /// </summary>
        private IDisposable[] _subscriptionTokens;

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers does not
        /// throw.
        /// </summary>
        public event Action OnBonusReady = () => { };
        public event Action<StampCardModel> OnCardUpdated = model => { };
        public event Action StampRewarded = () => { };

        private readonly Queue<StampRewardModel> _stampRewards = new Queue<StampRewardModel>();
        /// <summary>
        /// One id list serves both message types for duplicate checks. It grows with each accepted
        /// message until Dispose clears it.
        /// </summary>
        private readonly List<string> _stampRewardsMessageIds = new List<string>();
        private readonly Queue<StampRewardModel> _completedStamps = new Queue<StampRewardModel>();

        private static readonly Logger Log = LogManager.Default.GetLogger("StampCardsService");

        public StampCardsService(
            IStampCardsApi stampCardsApi,
            IRenvatraMessagingService messagingService,
            GenericCommandProxy commandProxy,
            IStampMiniGameModelBuilder builder,
            IFeatureProvider featureProvider,
            IStampCardModelBuilder cardModelBuilder)
        {
            _stampCardsApi = stampCardsApi;
            _commandProxy = commandProxy;
            _builder = builder;
            _featureProvider = featureProvider;
            _cardModelBuilder = cardModelBuilder;

            // SubscribeMessaging is async void, so the constructor returns before any subscription
            // exists. Messages sent before then are not received.
            SubscribeMessaging(messagingService);
        }

        private async void SubscribeMessaging(IRenvatraMessagingService messagingService)
        {
            Log.Info("Messaging Subscription");

            var subscriptions = new List<IDisposable>();
            var subscriptionToken = await messagingService.Messenger
                .Subscribe<StampCardBonusCreatedDto>(BonusCreatedMessageType, OnBonusCreatedMessage);
            subscriptions.Add(subscriptionToken);

            // The feature flag is read once here. Turning the feature on or off later does not add
            // or remove this subscription.
            if (!IsMiniGameEnabled)
            {
                var stampAddedSubscriptionToken = await messagingService.Messenger
                    .Subscribe<StampCardsRewardPayloadDto>(StampRewardMessageType, OnStampRewardMessage);
                subscriptions.Add(stampAddedSubscriptionToken);
            }

            _subscriptionTokens = subscriptions.ToArray();
        }

        public void Dispose()
        {
            _subscriptionTokens?.DisposeAll();
            _stampRewardsMessageIds.Clear();
        }

        private Task OnBonusCreatedMessage(Message<StampCardBonusCreatedDto> message)
        {
            if (message.Payload.bonusTypeId == BonusTypeId.LuckyStampCard1)
            {
                var dto = message.Payload;
                // Messages without additional data or with a target of zero stamps are ignored and
                // their ids are not recorded.
                if (dto.additionalData != null && dto.additionalData.targetStampsAmount != 0)
                {
                    // A repeated MessageId is logged and dropped, so the same bonus is never
                    // queued twice.
                    if (_stampRewardsMessageIds.Contains(message.MessageId))
                    {
                        Log.Info($"StampCardBonusCreated message was already received. MessageId = {message.MessageId}");
                        return TaskUtils.CompletedTask;
                    }

                    _stampRewardsMessageIds.Add(message.MessageId);

                    var completeModel = _builder.BuildRewardModelForBonusCreated(dto.additionalData);
                    _completedStamps.Enqueue(completeModel);
                    
                    Log.Info($"StampCardBonusCreated message received. MessageId = {message.MessageId}");
                    OnBonusReady();
                }
            }

            return TaskUtils.CompletedTask;
        }

        private Task OnStampRewardMessage(Message<StampCardsRewardPayloadDto> message)
        {
            var model = _builder.BuildRewardModelForStampReceive(message.Payload);
            // An Empty result is dropped before the duplicate check, so its id is not recorded and
            // a later copy of the same message is checked again.
            if (ReferenceEquals(model, StampRewardModel.Empty))
                return Task.FromResult(Unit.Nothing);
            
            if (_stampRewardsMessageIds.Contains(message.MessageId))
            {
                Log.Info($"Stamps rewarded via messaging was already received. MessageId = {message.MessageId}");
                return Task.FromResult(Unit.Nothing);
            }

            _stampRewardsMessageIds.Add(message.MessageId);
            _stampRewards.Enqueue(model);

            Log.Info($"Stamps rewarded via messaging. MessageId = {message.MessageId}");
            StampRewarded();

            return Task.FromResult(Unit.Nothing);
        }

        public bool HasStampReward => _stampRewards.Any();

        [NotNull]
        public StampRewardModel DequeueStampReward()
        {
            // Queue.Dequeue throws InvalidOperationException when the queue is empty, so check
            // HasStampReward first. The same applies to DequeueCompletedStamp with
            // HasCardCompletedReward.
            return _stampRewards.Dequeue();
        }

        public bool HasCardCompletedReward => _completedStamps.Any();

        [NotNull]
        public StampRewardModel DequeueCompletedStamp()
        {
            return _completedStamps.Dequeue();
        }

        public Task<StampCardModel> GetActiveStampCard(IViewContext viewContext, CancellationToken token)
        {
            // AppException failures go to OnGetStampCardsError, which returns null in place of a
            // response. OnGetStampCardsReceived then turns that null into a null card.
            return Observable.FromAsync(() => _stampCardsApi.GetStampCards())
                .Catch<StampCardsGetCardsResponse, AppException>(
                    ex => OnGetStampCardsError(ex, viewContext), token)
                .Then(OnGetStampCardsReceived, token);
        }

        private async Task<StampCardsGetCardsResponse> OnGetStampCardsError(AppException ex,
            IViewContext viewContext)
        {
            Log.Warn("An exception caught while await GetStampCards request. Will use default value instead.", ex);

            // The contact-support popup is shown and awaited only while the view context is alive.
            // Either way the method returns null.
            if (viewContext?.IsAlive == true)
                await _commandProxy.Execute("ServicePopups", "ContactSupport", new ContactSupportBusCommandParams(
                    viewContext,
                    new PopupTextDescriptor(AppResources.StampCardsCantLoadTitle,
                        AppResources.StampCardsCantLoadMessage, AppResources.Popups_btnName_Ok)));

            return null;
        }

        [CanBeNull]
        private StampCardModel OnGetStampCardsReceived(StampCardsGetCardsResponse response)
        {
            // A null response, null cards or an empty array all return null without raising
            // OnCardUpdated.
            if (!(response?.cards?.Length > 0))
                return null;

            // Only the first card is used. The mini-game flag is read again here, on each request.
            var stampCardModel = _cardModelBuilder.BuildStampCardModels(response.cards, IsMiniGameEnabled).FirstOrDefault();

            if (stampCardModel == null)
            {
                Log.Warn($"{nameof(OnGetStampCardsReceived)} can not get first model. returning null");
                return null;
            }

            // Subscribers are notified only when a card model was built.
            OnCardUpdated(stampCardModel);
            return stampCardModel;
        }

        /// <summary>
        /// Asks the feature provider on every read, so the answer can change between calls.
        /// </summary>
        private bool IsMiniGameEnabled => _featureProvider.IsFeatureIdEnabled(GameFeatureString.StampCardMiniGame);
    }
}
