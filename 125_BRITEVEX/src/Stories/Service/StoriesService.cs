/*
 * Talks to the stories server and tracks when the slot is free for story content. StoriesService
 * builds form-encoded requests with the session's user and session IDs and the machine as group
 * ID, sends them through the request conveyor to three RPC addresses, and maps each response DTO
 * to a model; a recoverable failure gives the builders a null DTO. It also starts a preload
 * command and keeps its task. StorySlotActivityService listens to event-bus events for spins,
 * bonus games, free spins and watermark updates, keeps three flags, and raises events when they
 * open a window for showing, locking or overlay.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Autofac;
using BonusGame.Api.Model.Dto;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using EventBus.Request.Publish;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3.Operations;
using Newtonsoft.Json;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Stories.Command;
using BRITEVEX.Stories.Contracts;
using BRITEVEX.Stories.Dto.Service;
using BRITEVEX.Stories.Model.Builder;
using BRITEVEX.Stories.Model.Service;
using XLog;

namespace BRITEVEX.Stories.Service
{
    public class StoriesService
    {
        public const string StoryRpc = "story";
        public const string ChoiceRpc = "story/choice";
        public const string UnlockRpc = "story/unlock";
        /// <summary>
        /// Field names used in every request; the group type is always the constant machine, with
        /// the machine ID as group ID.
        /// </summary>
        public const string GroupTypeRequestField = "groupType";
        public const string GroupIdRequestField = "groupId";
        public const string StepIdRequestField = "stepId";
        public const string ChoiceIdRequestField = "choiceId";
        public const string GroupType = "machine";

        private readonly RpcAddress _storyStatus;
        private readonly RpcAddress _selectChoice;
        private readonly RpcAddress _unlockChoice;
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ICommandFactory _commandFactory;

        /// <summary>
        /// Task started by Preload; null until Preload runs and replaced by each later call.
        /// </summary>
        private Task<StoryStatusModel> _getStatusTask;

        public StoriesService(
            IGameSession gameSession, 
            IRequestConveyor requestConveyor, 
            IServerCommunicatorBuilder communicatorBuilder, 
            IExecutionStrategies executionStrategies,
            ICommandFactory commandFactory)
        {
            // All three RPC addresses share this one communicator.
            var serviceCommunicator = communicatorBuilder.Build("stage_data:stories_service_path", ServerCommunicatorType.ApiDomain);
            _storyStatus = new RpcAddress(serviceCommunicator, StoryRpc);
            // Choice and unlock are sent as POST, while the status request keeps the default
            // method; unlock is also configured with WithNoCache and
            // WithExpectNonSuccessStatusCode.
            _selectChoice = new RpcAddress(serviceCommunicator, ChoiceRpc, httpMethod: Core.Http.HttpMethod.POST);
            _unlockChoice = new RpcAddress(serviceCommunicator, UnlockRpc, httpMethod: Core.Http.HttpMethod.POST)
                .WithNoCache()
                .WithExpectNonSuccessStatusCode();
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _executionStrategies = executionStrategies;
            _commandFactory = commandFactory;
        }

        /// <summary>
        /// Starts the preloader command without awaiting it, so a later GetPreloadStatus can await
        /// the same result instead of sending a new request.
        /// </summary>
        public void Preload(int machineId, CancellationToken cancellationToken)
        {
            _getStatusTask = _commandFactory
                .Get<StoriesPreloaderCommand>()
                .Execute(machineId, cancellationToken);
        }

        /// <summary>
        /// Returns null until Preload has been called.
        /// </summary>
        public Task<StoryStatusModel> GetPreloadStatus()
        {
            return _getStatusTask;
        }

        public async Task<StoryStatusModel> GetStoryStatus(int machineId)
        {
            var request = new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithField(GroupTypeRequestField, GroupType)
                .WithField(GroupIdRequestField, machineId);

            // The strategy turns a recoverable exception into a null DTO, so such a failure
            // reaches the builder as null instead of propagating; the signature is not requested,
            // and the fields lambda reads request.Fields when the conveyor calls it.
            var statusDto = await Exec.AsyncBlock(() => _requestConveyor.MakeRequest<StoryStatusDto>(
                    _storyStatus,
                    () => request.Fields,
                    new RequestExecutionParams(needSignature: false),
                    contentType: "application/x-www-form-urlencoded"))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (StoryStatusDto)null))
                .Build();
            return StoryStatusModelBuilder.Build(statusDto);
        }

        /// <summary>
        /// Same fields as the status request plus step and choice IDs, posted to the unlock
        /// address.
        /// </summary>
        public async Task<StoryChoiceUnlockResult> Unlock(int machineId, string stepId, string choiceId)
        {
            var request = new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithField(GroupTypeRequestField, GroupType)
                .WithField(GroupIdRequestField, machineId)
                .WithField(StepIdRequestField, stepId)
                .WithField(ChoiceIdRequestField, choiceId);

            var statusDto = await Exec.AsyncBlock(() => _requestConveyor.MakeRequest<StoryUnlockResultDto>(
                    _unlockChoice,
                    () => request.Fields,
                    new RequestExecutionParams(needSignature: false),
                    contentType: "application/x-www-form-urlencoded"))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (StoryUnlockResultDto)null))
                .Build();
            // A recoverable failure passes null to the builder.
            return StoryChoiceUnlockResultBuilder.Build(statusDto);
        }

        /// <summary>
        /// Same request shape as Unlock; only the address and the result type differ.
        /// </summary>
        public async Task<StoryChoiceResultModel> SetChoice(int machineId, string stepId, string choiceId)
        {
            var request = new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithField(GroupTypeRequestField, GroupType)
                .WithField(GroupIdRequestField, machineId)
                .WithField(StepIdRequestField, stepId)
                .WithField(ChoiceIdRequestField, choiceId);

            var choiceResultDto = await Exec.AsyncBlock(() => _requestConveyor.MakeRequest<StoryChoiceResultDto>(
                    _selectChoice,
                    () => request.Fields,
                    new RequestExecutionParams(needSignature: false),
                    contentType: "application/x-www-form-urlencoded"))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (StoryChoiceResultDto)null))
                .Build();
            
            return StoryChoiceResultModelBuilder.Build(choiceResultDto);
        }
    }

    /// <summary>
    /// CanBeShown is true only with no slot activity, no watermark update in progress and no bonus
    /// game; the events fire at the moments that state opens up.
    /// </summary>
    public class StorySlotActivityService : 
        IStoriesSlotActivitiesSpinLockAllowable, 
        IStoriesSlotActivitiesPopupAllowable,
        IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("StoriesSpinLock");

        /// <summary>
        /// Every subscription made in the constructor, disposed together by Dispose.
        /// </summary>
        private readonly IDisposable[] _subscriptions;
        /// <summary>
        /// False until the initial query or a spin-end report says there is no slot activity;
        /// cleared at each spin or free-spin start.
        /// </summary>
        private bool _canBeShown = false;
        /// <summary>
        /// Set when a watermark icon starts flying; cleared when mission progress updates on the
        /// panel or free spins end.
        /// </summary>
        private bool _hasWatermarksUpdate;
        private bool _isBonusGame;

        public delegate StorySlotActivityService Factory();

        public bool CanBeShown => _canBeShown && !_hasWatermarksUpdate && !_isBonusGame;

        /// <summary>
        /// Start with empty handlers so they can be invoked without a null check when nobody
        /// subscribes.
        /// </summary>
        public event Action ShowingAllowed = () => { };
        public event Action LockAllowed = () => { };
        public event Action OverlayAllowed = () => { };

        public StorySlotActivityService(IEventBusService eventBusService)
        {
            // Normal and free spin starts share OnSpinStarted, and a slot-activities update is
            // treated as the spin end.
            _subscriptions = new[]
            {
                eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", 
                    "SpinStarted", OnSpinStarted),
                eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", 
                    "FreeSpinStarted", OnSpinStarted),
                eventBusService.SubscribeSimple("BRITEVEX.StoriesSlot", "EndFreeSpins", OnFreeSpinsEnded),
                eventBusService.Subscribe<BonusGameData>("BRITEVEX.Machines:MachinesActivity", 
                    "BonusGameStarted", OnBonusStarted),
                eventBusService.Subscribe<BonusGameData>("BRITEVEX.Machines:MachinesActivity", 
                    "BonusGameEnded", OnBonusEnded),
                eventBusService.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", 
                    "SlotActivitiesUpdated", OnSpinEnded),
                eventBusService.SubscribeSimple("BRITEVEX.Machines", "StartFlyIconWatermark", OnStartWatermarksFly),
                eventBusService.SubscribeSimple("BRITEVEX.StoriesMissions", "ProgressUpdatedOnPanel", 
                    OnFinishWatermarksProgressUpdate),
            };
            // Not awaited, so _canBeShown stays false until the reply arrives.
            GetInitialSlotActivities(eventBusService);
        }

        private async void GetInitialSlotActivities(IEventBusService eventBusService)
        {
            var response = await eventBusService.PublishRequest<SlotActivitiesDto>("BRITEVEX.Machines", "GetInitialSlotActivities",
                cancellationToken: CancellationToken.None).Task;
            Log.Debug($"Get initial slot activities, no activities = {response.NoSlotActivities}");
            // Overwrites the flag with the reply, even if spin events changed it while the request
            // was pending.
            _canBeShown = response.NoSlotActivities;
        }

        /// <summary>
        /// Fires only on the change into a free state: reels stopped, no activity now, no bonus,
        /// and the flag still false from before. During a watermark update LockAllowed is raised
        /// and showing waits for the panel-progress handler. Example: a spin clears the flag, reels
        /// stop with no activity and no watermark, so ShowingAllowed fires and the flag turns true;
        /// a second such update raises nothing.
        /// </summary>
        private void OnSpinEnded(SlotActivityContext activity)
        {
            if (activity.IsReelsStopped && !_canBeShown && !_isBonusGame && activity.NoSlotActivity)
            {
                if (_hasWatermarksUpdate)
                {
                    Log.Debug("Raise LockAllowed");
                    LockAllowed();
                }
                else
                {
                    Log.Debug("Raise ShowingAllowed");
                    ShowingAllowed();
                }
            }

            Log.Debug($"On spin ended, no activities = {activity.NoSlotActivity}");
            // Set after the check, so the check above sees the previous value.
            _canBeShown = activity.NoSlotActivity;
        }

        private void OnSpinStarted()
        {
            Log.Debug("Spin started");
            _canBeShown = false;
        }

        private void OnStartWatermarksFly()
        {
            Log.Debug("Start watermarks update");
            _hasWatermarksUpdate = true;
        }

        private void OnFinishWatermarksProgressUpdate()
        {
            // Raises overlay and showing only if a watermark update was running, no bonus is
            // active and the slot is already free; the watermark flag is cleared either way.
            if (_hasWatermarksUpdate && !_isBonusGame && _canBeShown)
            {
                Log.Debug("Raise OverlaySAllowed and ShowingAllowed");
                OverlayAllowed();
                ShowingAllowed();
            }
            Log.Debug("Finish watermarks update");
            _hasWatermarksUpdate = false;
        }

        private void OnBonusStarted(BonusGameData data)
        {
            Log.Debug("Bonus started");
            _isBonusGame = true;
        }

        /// <summary>
        /// Clears the watermark flag without raising any event, unlike the panel-progress handler.
        /// </summary>
        private void OnFreeSpinsEnded()
        {
            _hasWatermarksUpdate = false;
        }

        private void OnBonusEnded(BonusGameData data)
        {
            // Raises ShowingAllowed only when a bonus was running and the slot is free with no
            // watermark update; _isBonusGame is cleared after this check so the check still sees
            // the bonus.
            if (_isBonusGame && !_hasWatermarksUpdate && _canBeShown)
            {
                Log.Debug("Raise ShowingAllowed");
                ShowingAllowed();
            }

            Log.Debug("Finish bonus");
            _isBonusGame = false;
        }

        public void Dispose()
        {
            _subscriptions.DisposeAll();
        }
    }
}
