/*
 * Serves the boosters of one feature. Init binds the feature and starts two kinds of subscription:
 * one to rule-engine goal-progressed and goal-achieved messages, and one to the feature's
 * booster-list channel. Incoming payloads are built into models and re-raised through
 * ProgressUpdated or BoostersUpdated. Get fetches the list on demand through the API, using the
 * feature set by Init. The subscribing methods are async void, so they finish some time after Init
 * returns. Their tokens are kept in one list that Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SF.Common.Utils;
using Core.Utils;
using Messaging;
using Monosyne.Ext;
using BRITEVEX.Contracts.Logging;
using BRITEVEX.Messaging;
using BRITEVEX.MissionsBoosters.API;
using BRITEVEX.MissionsBoosters.API.Model;
using BRITEVEX.MissionsBoosters.API.Service;
using BRITEVEX.MissionsBoosters.Builder;
using BRITEVEX.MissionsBoosters.Dto;
using BRITEVEX.MissionsBoosters.Dto.GoalDetails.RuleEngine;

namespace BRITEVEX.MissionsBoosters.Service
{
    public class MissionsBoostersService : DisposableType, IMissionsBoostersService
    {
        /// <summary>
        /// Topic of the feature's booster list, e.g. feature "summer" gives
        /// "mission.boosters.summer".
        /// </summary>
        private const string MissionBoostersMessageTemplate = "mission.boosters.{0}";
        private const string GoalProgressMessage = "RuleEngine.GoalProgressed";
        private const string GoalAchievedMessage = "RuleEngine.GoalAchieved";
        /// <summary>
        /// MissionsProgressService subscribes to the same goal message names; only payloads
        /// carrying this package id are handled here.
        /// </summary>
        private const string ProgressMessagePackageId = "mission_boosters";

        private readonly IExecutionStrategies _executionStrategies;
        private readonly IRenvatraMessagingService _messagingService;
        private readonly IMissionsBoostersApi _api;
        private readonly IMissionsBoostersModelBuilder _modelBuilder;
        private readonly List<IDisposable> _subscriptionTokens = new List<IDisposable>();
        /// <summary>
        /// Empty until Init; a non-empty value marks the service as started.
        /// </summary>
        private string _feature = String.Empty;
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("MissionsBoostersService");
        /// <summary>
        /// Both events start with empty delegates, so raising them needs no null check.
        /// </summary>
        public event Action<MissionsBoosterModel[]> BoostersUpdated = delegate { };
        public event Action<MissionsBoostersProgressMessageModel> ProgressUpdated = delegate { };
        
        public MissionsBoostersService(IExecutionStrategies executionStrategies, IRenvatraMessagingService messagingService, IMissionsBoostersApi api, IMissionsBoostersModelBuilder modelBuilder)
        {
            _executionStrategies = executionStrategies;
            _messagingService = messagingService;
            _api = api;
            _modelBuilder = modelBuilder;
        }

        public void Init(string feature)
        {
            // Only the first call with a non-empty feature takes effect; later calls, even with
            // another feature, only log an error.
            if (_feature == string.Empty)
            {
                _feature = feature;
                Log.Info("Start service for feature " + _feature);
                SubscribeForProgressUpdates();
                SubscribeForBoosters();
            }
            else
            {
                Log.Error("Service already started by feature " + _feature);
            }
        }
        
        /// <summary>
        /// Because this is async void, its exceptions are not returned to Init's caller, and Init
        /// returns before the subscriptions exist.
        /// </summary>
        private async void SubscribeForProgressUpdates()
        {
            Log.Info("Subscribe on SubscribeForProgressUpdates Messages");


            IDisposable goalProgressSubscription = await
                _messagingService.Messenger.Subscribe<MissionsBoostersProgressMessageDto>(GoalProgressMessage, OnProgressUpdate, null,
                    MessageReplayMode.QueryDeferred);
            // If disposal happened during the await, the list's DisposeAll missed this token, so
            // it is released here instead of being stored.
            if (DisposeToken.IsCancellationRequested)
            {
                goalProgressSubscription.DisposeIfNotNull();
                return;
            }
            IDisposable goalAchievedSubscription = await
                _messagingService.Messenger.Subscribe<MissionsBoostersProgressMessageDto>(GoalAchievedMessage, OnProgressUpdate, null,
                    MessageReplayMode.QueryDeferred);
            if (DisposeToken.IsCancellationRequested)
            {
                goalProgressSubscription.DisposeIfNotNull();
                goalAchievedSubscription.DisposeIfNotNull();
                return;
            }
            // Both tokens are stored together, and only after both subscriptions succeed while the
            // service is still alive.
            _subscriptionTokens.AddRange(new[] { goalProgressSubscription, goalAchievedSubscription });
        }

        private Task OnProgressUpdate(Message<MissionsBoostersProgressMessageDto> message)
        {
            // Both goal topics route here, and messages from other packages are ignored. The
            // constant is the receiver, so a null packageId compares false instead of throwing.
            if (ProgressMessagePackageId.Equals(message.Payload.packageId))
            {
                // An invalid or unparsable payload still raises ProgressUpdated, carrying the
                // Empty model.
                MissionsBoostersProgressMessageModel model = _modelBuilder.Build(message.Payload);
                UpdateProgress(model);
            }
            return TaskUtils.CompletedTask;
        }

        private void UpdateProgress(MissionsBoostersProgressMessageModel model)
        {
            ProgressUpdated(model);
        }

        /// <summary>
        /// Reads _feature, which Init set just before calling this, to form the topic name.
        /// </summary>
        private async void SubscribeForBoosters()
        {
            Log.Info("Subscribe on SubscribeBoosters Feature: " + _feature);

            IDisposable messageSubscription =
                await _messagingService.Messenger.Subscribe<MissionsBoostersMessagingDto>(
                    string.Format(MissionBoostersMessageTemplate, _feature), OnBoostersUpdate, null,
                    MessageReplayMode.QueryDeferred);
            if (DisposeToken.IsCancellationRequested)
            {
                messageSubscription.DisposeIfNotNull();
                return;
            }
            _subscriptionTokens.Add(messageSubscription);
        }

        private Task OnBoostersUpdate(Message<MissionsBoostersMessagingDto> message)
        {
            // An invalid list arrives as an empty array, and BoostersUpdated still fires with it.
            MissionsBoosterModel[] models = _modelBuilder.Build(message.Payload);
            UpdateBoosters(models);
            return TaskUtils.CompletedTask;
        }

        private void UpdateBoosters(MissionsBoosterModel[] boosters)
        {
            BoostersUpdated(boosters);
        }

        public async Task<MissionsBoosterModel[]> Get()
        {
            Log.Info("Get");
            // After a recoverable exception, result is null; Build then fails validation and
            // returns an empty array, so Get does not throw in those cases.
            MissionsBoostersBoosterDto[] result = await RequestProgressSafe(() => _api.Get(_feature));
            return _modelBuilder.Build(result);
        }

        private Task<MissionsBoostersBoosterDto[]> RequestProgressSafe(Func<Task<MissionsBoostersBoosterDto[]>> request)
        {
            // Wraps the request so the execution strategy turns a recoverable exception into a
            // null result instead of a faulted task.
            return Core.Utils.Exec.AsyncBlock(request)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (MissionsBoostersBoosterDto[])null)).Build();
        }

        public override void Dispose()
        {
            _subscriptionTokens.DisposeAll();
            base.Dispose();
        }
    }
}
