/*
 * Keeps time challenge models current by combining on-demand API calls with pushed messages. Get
 * and Start fetch a challenge, build a model and subscribe that model's UpdateProgress to a
 * private event. Progress and update messages from the messaging service are turned into models
 * and raised through the same event. A model stops receiving updates once its challenge leaves
 * InProgress or reaches its target, and a progress message is dropped when its timestamp fails the
 * check against the last one accepted for that challenge.
 */
using System;
using System.Threading.Tasks;
using Core.Http;
using Core.Utils;
using Monosyne.Ext;
using SF.Common.Utils;
using SF.Common.Validation;
using BRITEVEX.TimeChallenges.API;
using BRITEVEX.TimeChallenges.API.Model;
using BRITEVEX.TimeChallenges.API.Service;
using BRITEVEX.TimeChallenges.Builder;
using BRITEVEX.TimeChallenges.Dto;
using BRITEVEX.Messaging;
using XLog;
using Messaging;

namespace BRITEVEX.TimeChallenges.Service
{
    public class TimeChallengesService : ITimeChallengesService, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("TimeChallengesService");

        public const string TimeChallengesPackageId = "time_challenges";
        public const string ProgressMessage = "RuleEngine.GoalProgressed";
        public const string UpdateMessage = "time-challenges";
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ITimeChallengesApi _api;
        private readonly IRenvatraMessagingService _messagingService;
        private readonly ITimeChallengeProgressModelBuilder _modelBuilder;
        /// <summary>
        /// Holds the last accepted ruleEngineNotificationTs per challenge UniqueId; it is read and
        /// written only inside the lock in OnProgressUpdate.
        /// </summary>
        private readonly ConcurrentDictionary<string, long> _cache = new ConcurrentDictionary<string, long>();
        private readonly object _lock = new object();
        private IDisposable[] _ruleEngineSubscriptions;

        private readonly ConcurrentDictionary<string, IDisposable> _progressSubscriptions = new ConcurrentDictionary<string, IDisposable>();

        /// <summary>
        /// Starts with an empty handler, so Invoke never runs on a null delegate even when no model
        /// is subscribed.
        /// </summary>
        private event Action<TimeChallengeInfoModel> ProgressUpdatedAction = a => { };

        public TimeChallengesService(IExecutionStrategies executionStrategies, ITimeChallengesApi api,
            IRenvatraMessagingService messagingService, ITimeChallengeProgressModelBuilder modelBuilder)
        {
            _executionStrategies = executionStrategies;
            _api = api;
            _messagingService = messagingService;
            _modelBuilder = modelBuilder;
            // SubscribeForUpdates is async void, so the constructor returns before the
            // subscriptions exist, and _ruleEngineSubscriptions stays null until both awaits
            // complete.
            SubscribeForUpdates();
        }

        private async void SubscribeForUpdates()
        {
            var progressSubscription = await _messagingService.Messenger
                .Subscribe<TimeChallengesProgressMessageDto>(ProgressMessage, OnProgressUpdate);

            var updateSubscription =
                await _messagingService.Messenger.Subscribe<TimeChallengesUpdateMessageDto>(UpdateMessage,
                    OnChallengesUpdated);

            _ruleEngineSubscriptions = new[] {progressSubscription, updateSubscription};
        }

        private Task OnProgressUpdate(Message<TimeChallengesProgressMessageDto> response)
        {
            Log.Info("OnProgressUpdate");
            var data = response.Payload;

            // Only messages whose packageId is TimeChallengesPackageId are handled; the rest
            // complete immediately.
            if (data.packageId != TimeChallengesPackageId)
            {
                return TaskUtils.CompletedTask;
            }

            var progressModel = _modelBuilder.Build(data);
            if (progressModel != TimeChallengeInfoModel.Empty)
            {
                // The lock turns the read, compare and write of the timestamp into one step, so
                // two messages for the same challenge cannot both pass against the same old value.
                lock (_lock)
                {
                    // A challenge seen for the first time has no entry, so lastTs is 0. When the
                    // check passes, the new timestamp is stored before the model is processed.
                    _cache.TryGetValue(progressModel.UniqueId, out var lastTs);
                    if (ValidationRules.CheckLongNotMore(lastTs, data.ruleEngineNotificationTs))
                    {
                        _cache[progressModel.UniqueId] = data.ruleEngineNotificationTs;
                        ProcessUpdatedModel(progressModel);
                    }
                    else
                    {
                        Log.Warn("TimeChallengesProgressMessageDto is outdated, skipping.");
                    }
                }
            }

            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Raises the event with the model for every subscribed handler. It then detaches the
        /// handler for this UniqueId when the status is not InProgress or when IsEqual, given 0.01,
        /// reports progress equal to target.
        /// </summary>
        private void ProcessUpdatedModel(TimeChallengeInfoModel progressModel)
        {
            ProgressUpdatedAction.Invoke(progressModel);
            if (progressModel.Status != TimeChallengeStatus.InProgress ||
                SF.Common.Utils.TypeExtensions.IsEqual(progressModel.Progress, progressModel.Target, 0.01))
            {
                UnSubscribe(progressModel.UniqueId);
            }
        }

        /// <summary>
        /// Update messages skip the timestamp check and the lock. A null payload or challenge list
        /// is ignored, and challenges the builder rejects are skipped one by one.
        /// </summary>
        private Task OnChallengesUpdated(Message<TimeChallengesUpdateMessageDto> message)
        {
            if (message.Payload?.challenges == null)
            {
                return TaskUtils.CompletedTask;
            }

            foreach (var challengeInfoDto in message.Payload.challenges)
            {
                var progressModel = _modelBuilder.Build(challengeInfoDto, message.Payload.feature);
                if (progressModel != TimeChallengeInfoModel.Empty)
                {
                    ProcessUpdatedModel(progressModel);
                }
            }

            return TaskUtils.CompletedTask;
        }

        public async Task<TimeChallengeInfoModel> Get(string feature)
        {
            Log.Info("Get");
            // On a recoverable exception the request yields the null fallback, which goes to the
            // builder like any other result; only a non-Empty model is subscribed.
            var challengeInfoDto = await RequestProgressSafe(() => _api.GetInfo(feature));
            var model = _modelBuilder.Build(challengeInfoDto, feature);
            if (model != TimeChallengeInfoModel.Empty)
            {
                Subscribe(model);
            }

            return model;
        }

        private Task<TimeChallengeInfoDto> RequestProgressSafe(Func<Task<TimeChallengeInfoDto>> request)
        {
            return Exec.AsyncBlock(request)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();
        }

        public async Task<TimeChallengeInfoModel> Start(TimeChallengeInfoModel model)
        {
            Log.Info("Start");
            // The old model is detached before the request, so it stops receiving updates even
            // when the start fails and no new model is subscribed.
            UnSubscribe(model.UniqueId);
            var challengeInfoDto = await RequestProgressSafe(() => _api.Start(model.Feature, model.Id));
            var resultModel = _modelBuilder.Build(challengeInfoDto, model.Feature);
            if (resultModel != TimeChallengeInfoModel.Empty)
            {
                Subscribe(resultModel);
            }

            return resultModel;
        }

        private void Subscribe(TimeChallengeInfoModel infoModel)
        {
            if (_progressSubscriptions.TryRemove(infoModel.UniqueId, out var previous))
            {
                previous.Dispose();
            }

            ProgressUpdatedAction += infoModel.UpdateProgress;
            // Any entry already stored under the same UniqueId is disposed before it is replaced.
            _progressSubscriptions[infoModel.UniqueId] = new Disposable(() =>
            {
                ProgressUpdatedAction -= infoModel.UpdateProgress;
            });
        }

        /// <summary>
        /// Disposing only detaches the handler; the entry stays in _progressSubscriptions until
        /// Subscribe replaces it or the service is disposed.
        /// </summary>
        private void UnSubscribe(string uniqueId)
        {
            if (_progressSubscriptions.TryGetValue(uniqueId, out var subscription))
            {
                subscription.Dispose();
            }
        }

        /// <summary>
        /// Skips _ruleEngineSubscriptions if SubscribeForUpdates has not assigned them yet.
        /// </summary>
        public void Dispose()
        {
            _ruleEngineSubscriptions?.DisposeAll();
            _progressSubscriptions.Values.DisposeAll();
            _cache.Clear();
        }
    }
}
