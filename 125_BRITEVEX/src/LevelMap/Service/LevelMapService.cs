/*
 * Wraps the level-map API and a messenger for the rest of the game. Each request method awaits one
 * API call and turns the response into a model with its matching builder; GetMap also stores the
 * built model in the repository. The constructor starts two message subscriptions, progress and
 * milestone-achieved, whose payloads go through builders and are raised again as
 * ProgressUpdatedEvent and MilestoneAchievedEvent. Dispose sets a flag that the subscription
 * sequence checks after each await, so a subscription that completes after disposal is released at
 * once.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.LevelMap.Api;
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Repository;
using Messaging;
using BRITEVEX.Messaging;
using Monosyne.Ext;

namespace BRITEVEX.LevelMap.Service
{
    public class LevelMapService : ILevelMapService, IDisposable
    {
        #region fields & consts
        /// <summary>
        /// Message type names used for subscribing: "levelMap.progress" is read with
        /// LevelMapUserProgressDto payloads and "levelMap.milestoneAchieved" with
        /// LevelMapMilestoneAchievedDto payloads, as typed in SubscribeOnMessaging.
        /// </summary>
        private const string ProgressUpdatedMessageType = "levelMap.progress";
        private const string MilestoneAchievedMessageType = "levelMap.milestoneAchieved";

        private readonly ILevelMapApi _levelMapApi;
        private readonly ILevelMapModelBuilder _mapModelBuilder;
        private readonly ILevelMapMilestoneModelBuilder _milestoneModelBuilder;
        private readonly ILevelMapCollectedRewardModelBuilder _collectedRewardModelBuilder;
        private readonly ILevelMapUserProgressModelBuilder _userProgressModelBuilder;
        private readonly IRenvatraMessagingService _messagingService;
        private readonly ILevelMapMilestoneAchievedModelBuilder _levelMapMilestoneAchievedModelBuilder;
        private readonly ILevelMapRepository _levelMapRepository;
        /// <summary>
        /// Subscription handles; each stays null until its Subscribe await completes, which is why
        /// every release goes through DisposeIfNotNull.
        /// </summary>
        private IDisposable _progressSubscriptionToken;
        private IDisposable _milestoneAchievedSubscriptionToken;
        /// <summary>
        /// Set by Dispose and read after each await in SubscribeOnMessaging to catch a disposal
        /// that happens while a subscription is still pending.
        /// </summary>
        private bool _disposed;
        #endregion fields & consts

        #region events
        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event Action<LevelMapModel> LevelMapModelUpdated = delegate { };

        public event Action<LevelMapUserProgressModel> ProgressUpdatedEvent = delegate { };

        public event Action<LevelMapMilestoneAchievedModel> MilestoneAchievedEvent = delegate { };
        #endregion events

        #region ctor
        public LevelMapService(
            ILevelMapApi levelMapApi,
            ILevelMapModelBuilder mapModelBuilder,
            ILevelMapMilestoneModelBuilder milestoneModelBuilder,
            ILevelMapCollectedRewardModelBuilder collectedRewardModelBuilder,
            ILevelMapUserProgressModelBuilder userProgressModelBuilder, 
            ILevelMapRepository levelMapRepository, 
            IRenvatraMessagingService messagingService, 
            ILevelMapMilestoneAchievedModelBuilder levelMapMilestoneAchievedModelBuilder)
        {
            _levelMapApi = levelMapApi;
            _mapModelBuilder = mapModelBuilder;
            _milestoneModelBuilder = milestoneModelBuilder;
            _collectedRewardModelBuilder = collectedRewardModelBuilder;
            _userProgressModelBuilder = userProgressModelBuilder;
            _levelMapRepository = levelMapRepository;
            _messagingService = messagingService;
            _levelMapMilestoneAchievedModelBuilder = levelMapMilestoneAchievedModelBuilder;
            // SubscribeOnMessaging is async void, so the constructor returns at its first await
            // and the subscriptions complete later; message-driven events can only fire after
            // that.
            SubscribeOnMessaging();
        }
        #endregion

        #region ILevelMapService impl
        public async Task<bool> Claim()
        {
            var response = await _levelMapApi.Claim();
            // Only the response's active flag is returned; nothing else from the claim response is
            // kept.
            return response.active;
        }

        public async Task<LevelMapModel> GetMap()
        {
            var response = await _levelMapApi.GetMap();
            var mapModel = _mapModelBuilder.Build(response);
            // The model is written to the repository before it is returned, so the repository
            // holds the map from the most recent GetMap call.
            _levelMapRepository.UpdateLevelMapModel(mapModel);
            return mapModel;
        }

        public async Task<LevelMapLevelMilestoneWithRewardModel> GetMilestone(int level)
        {
            var response = await _levelMapApi.GetMilestone(level);
            return _milestoneModelBuilder.Build(response);
        }

        public async Task<LevelMapCollectedRewardModel> CollectReward(string rewardId)
        {
            var response = await _levelMapApi.CollectReward(rewardId);
            return _collectedRewardModelBuilder.Build(response);
        }

        public async Task<LevelMapUserProgressModel> GetUserProgress()
        {
            var response = await _levelMapApi.GetUserProgress();
            return _userProgressModelBuilder.Build(response);
        }
        #endregion ILevelMapService impl

        /// <summary>
        /// Subscribes in sequence: the milestone subscription is requested only after the progress
        /// one completes, and not at all if Dispose ran in between. Both calls request
        /// MessageReplayMode.AllMessages.
        /// </summary>
        private async void SubscribeOnMessaging()
        {
            _progressSubscriptionToken =
                await _messagingService.Messenger.Subscribe<LevelMapUserProgressDto>(ProgressUpdatedMessageType,
                        OnProgressUpdated,
                        replayMode: MessageReplayMode.AllMessages);

            // Dispose may have run during the await; at that moment the token was still null, so
            // Dispose released nothing and the newly returned token is released here instead.
            if (_disposed)
            {
                _progressSubscriptionToken.DisposeIfNotNull();
                return;
            }

            _milestoneAchievedSubscriptionToken =
                await _messagingService.Messenger.Subscribe<LevelMapMilestoneAchievedDto>(MilestoneAchievedMessageType,
                        OnMilestoneAchieved,
                        replayMode: MessageReplayMode.AllMessages);

            // Same check for the second token; in this case Dispose has already released the
            // progress token, because it was assigned by then.
            if (_disposed)
            {
                _milestoneAchievedSubscriptionToken.DisposeIfNotNull();
            }
        }

        /// <summary>
        /// Builds the model with the same builder GetUserProgress uses and raises
        /// ProgressUpdatedEvent synchronously; the returned task is already completed, so the
        /// messenger has nothing to wait for.
        /// </summary>
        private Task OnProgressUpdated(Message<LevelMapUserProgressDto> levelMapProgressUpdatedMessage)
        {
            var progressModel = _userProgressModelBuilder.Build(levelMapProgressUpdatedMessage.Payload);

            ProgressUpdatedEvent(progressModel);

            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Mirrors OnProgressUpdated for milestone messages, using its own builder and raising
        /// MilestoneAchievedEvent.
        /// </summary>
        private Task OnMilestoneAchieved(Message<LevelMapMilestoneAchievedDto> levelMapMilestoneAchievedMessage)
        {
            var milestoneAchievedModel = _levelMapMilestoneAchievedModelBuilder.Build(levelMapMilestoneAchievedMessage.Payload);

            MilestoneAchievedEvent(milestoneAchievedModel);

            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Can run before either subscription completes; setting _disposed first lets
        /// SubscribeOnMessaging release any token that arrives afterwards.
        /// </summary>
        public void Dispose()
        {
            _disposed = true;
            _progressSubscriptionToken.DisposeIfNotNull();
            _milestoneAchievedSubscriptionToken.DisposeIfNotNull();
        }
    }
}
