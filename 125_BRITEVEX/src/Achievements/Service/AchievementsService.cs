/*
 * Fetches achievement info from the server, builds models, caches them, and keeps the cached
 * models current from rule-engine progress, achieved and failed messages. Every model built by
 * GetAchievementsInfo is added to the cache. An incoming message with the achievements package
 * prefix is built into a progress model and applied to each cached model with the same UniqueId. A
 * lock serializes cache access between fetch results, message handlers and Dispose, which drops
 * subscriptions and clears the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using Messaging;
using Monosyne.Ext;
using Newtonsoft.Json;
using SF.Common;
using SF.Common.Utils;
using SF.Common.Validation;
using BRITEVEX.Achievements.API;
using BRITEVEX.Achievements.API.Model;
using BRITEVEX.Achievements.API.Service;
using BRITEVEX.Achievements.Builder;
using BRITEVEX.Achievements.Model;
using BRITEVEX.Achievements.Model.GoalDetails.RuleEngine;
using BRITEVEX.Messaging;
using XLog;

namespace BRITEVEX.Achievements.Service
{
    public class AchievementsService : DisposableType, IAchievementsService
    {
        /// <summary>
        /// Only messages whose packageId starts with this prefix are handled; for example
        /// achievements_daily passes and challenge_x is ignored.
        /// </summary>
        public const string AchievementsPackageIdPrefix = "achievements_";

        public const string GoalProgressMessage = "RuleEngine.GoalProgressed";
        public const string GoalAchievedMessage = "RuleEngine.GoalAchieved";
        public const string GoalFailedMessage = "RuleEngine.GoalFailed";

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AchievementsService));

        private readonly IExecutionStrategies _executionStrategies;
        private readonly IAchievementsApi _api;
        private readonly IAchievementsBuilder _builder;
        private readonly ISlotomaniaMessagingService _messagingService;
        /// <summary>
        /// Not deduplicated: fetching the same id twice adds two entries, and a progress update
        /// then reaches both.
        /// </summary>
        private readonly List<AchievementsInfoModel> _cache = new List<AchievementsInfoModel>();
        private readonly object _lockObject = new object();
        /// <summary>
        /// Assigned only after all three subscriptions complete without disposal, and null until
        /// then.
        /// </summary>
        private IDisposable[] _subscriptionTokens;

        public AchievementsService(IExecutionStrategies executionStrategies,
            IAchievementsApi api,
            IAchievementsBuilder builder, ISlotomaniaMessagingService messagingService)
        {
            _executionStrategies = executionStrategies;
            _api = api;
            _builder = builder;
            _messagingService = messagingService;
            // Not awaited, since the method is async void, so the constructor returns before any
            // subscription exists.
            SubscribeForProgressUpdates();
        }

        public Task<AchievementsInfoModel[]> GetAchievementsInfo(string[] ids)
        {
            // BuildAndCache runs on the fetched DTOs and returns the models it also cached.
            return Observable.FromAsync(() => GetDataFromServer(ids))
                .Then(BuildAndCache);
        }

        private Task<AchievementsInfoDto[]> GetDataFromServer(string[] ids)
        {
            Log.Info($"Getting AchievementsInfo for Ids = {string.Join(",", ids)}");
            // A recoverable exception from the API makes this return a null DTO array instead of
            // throwing, and that null is what the builder then receives.
            return Exec.AsyncBlock(() => _api.GetAchievementsInfo(ids))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (AchievementsInfoDto[])null))
                .Build();
        }

        private AchievementsInfoModel[] BuildAndCache(AchievementsInfoDto[] infoDtos)
        {
            var builtArray = _builder.Build(infoDtos);
            builtArray.Each(CacheAchievement);
            return builtArray;
        }

        private void CacheAchievement(AchievementsInfoModel achievement)
        {
            lock (_lockObject)
                _cache.Add(achievement);
        }

        private async void SubscribeForProgressUpdates()
        {
            Log.Info("Subscribe on ChallengeProgress Messages");
            // Subscriptions are awaited one by one, with a disposal check after each; if the
            // service was disposed meanwhile, every subscription obtained so far is released and
            // none is stored.
            var goalProgressSubscription = await _messagingService.Messenger.Subscribe<AchievementsProgressMessageDto>(GoalProgressMessage, OnProgressUpdate, null, MessageReplayMode.CurrentSession);
            if (DisposeToken.IsCancellationRequested)
            {
                goalProgressSubscription.DisposeIfNotNull();
                return;
            }

            var goalAchievedSubscription = await _messagingService.Messenger.Subscribe<AchievementsProgressMessageDto>(GoalAchievedMessage, OnProgressUpdate, null, MessageReplayMode.CurrentSession);
            if (DisposeToken.IsCancellationRequested)
            {
                goalProgressSubscription.DisposeIfNotNull();
                goalAchievedSubscription.DisposeIfNotNull();
                return;
            }

            var goalFailedSubscription = await _messagingService.Messenger.Subscribe<AchievementsProgressMessageDto>(GoalFailedMessage, OnProgressUpdate, null, MessageReplayMode.CurrentSession);
            if (DisposeToken.IsCancellationRequested)
            {
                goalProgressSubscription.DisposeIfNotNull();
                goalAchievedSubscription.DisposeIfNotNull();
                goalFailedSubscription.DisposeIfNotNull();
                return;
            }

            // Stored only here, so Dispose can release all three together.
            _subscriptionTokens = new []
            {
                goalProgressSubscription,
                goalAchievedSubscription,
                goalFailedSubscription
            };
        }

        private Task OnProgressUpdate(global::Messaging.Message<AchievementsProgressMessageDto> message)
        {
            var progressDto = message.Payload;
            // The prefix check is ordinal, so matching is case-sensitive and culture-independent.
            if (progressDto != null && progressDto.packageId.StartsWith(AchievementsPackageIdPrefix,
                                       StringComparison.Ordinal))
            {
                var progressModel = _builder.Build(message.Payload);
                if (!ReferenceEquals(progressModel, AchievementsProgressMessageModel.Empty))
                {
                    lock (_lockObject)
                    {
                        // Runs under the lock so the cache cannot change during the scan. The
                        // message timestamp is passed along with the progress model.
                        _cache.Where(a => a.UniqueId == progressModel.UniqueId)
                            .Each(a => a.UpdateProgress(progressModel, progressModel.MessageTimestamp));
                    }
                }
            }
            // Handling finishes synchronously, so a completed task is returned.
            return TaskUtils.CompletedTask;
        }

        public override void Dispose()
        {
            base.Dispose();
            // _subscriptionTokens is still null if subscribing has not finished, so the
            // null-conditional call skips it then.
            _subscriptionTokens?.DisposeAll();
            lock (_lockObject)
                _cache.Clear();
        }
    }
}
