/*
 * Client-side front for the saga server API. Each request method runs its ISagaApi call inside an
 * execution block wrapped with the ReturnOnRecoverableException strategy, then has the models
 * builder turn the DTO into a model. Island requests also load the island's steps config through
 * dynamic assets and honour a cancellation token. GetSagaInfo writes the world id into the shared
 * user state storage. Separately, a messenger subscription turns task-completed messages into
 * TaskAchieved events. Dispose marks the service disposed and releases that subscription.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Linq.Extras;
using Messaging;
using SF.Common.Utils;
using BRITEVEX.Saga.API;
using BRITEVEX.Saga.Builder;
using BRITEVEX.Saga.Dto;
using BRITEVEX.Saga.Model;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Messaging;
using BRITEVEX.Saga.Storage;
using XLog;

namespace BRITEVEX.Saga.Service
{
    public class SagaService : ISagaService, IDisposable
    {
        public static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaService));
        /// <summary>
        /// Message name that SubscribeOnUpdates listens on.
        /// </summary>
        public static readonly string SagaTaskCompletedMessage = "sloto-saga.taskCompleted";
        
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ISagaApi _api;
        private readonly ISagaModelsBuilder _modelsBuilder;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly SagaUserStateStorage _sagaUserState;
        private readonly ISlotomaniaMessagingService _messagingService;
        private IDisposable _subscription;
        /// <summary>
        /// Read by SubscribeOnUpdates after its await, so a Dispose that runs before the
        /// subscription arrives still gets it released.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// The empty default handler lets OnTaskCompleted invoke the event with no listeners.
        /// </summary>
        public event Action<SagaTaskAchievedModel> TaskAchieved = a => {};

        public SagaService(
            IExecutionStrategies executionStrategies, 
            ISagaApi api, 
            ISagaModelsBuilder modelsBuilder,
            IDynamicAssetsService dynamicAssetsService, 
            SagaUserStateStorage sagaUserState,
            ISlotomaniaMessagingService messagingService)
        {
            _executionStrategies = executionStrategies;
            _api = api;
            _modelsBuilder = modelsBuilder;
            _dynamicAssetsService = dynamicAssetsService;
            _sagaUserState = sagaUserState;
            _messagingService = messagingService;
            // Fire-and-forget: the constructor does not wait, so messages sent before the
            // subscription finishes are not received, and a Dispose before then releases
            // the subscription as soon as it arrives.
            SubscribeOnUpdates();
        }

        /// <summary>
        /// Being async void, any exception from Subscribe surfaces outside the constructor's call
        /// instead of being thrown to its caller.
        /// </summary>
        private async void SubscribeOnUpdates()
        {
            var subscription = await _messagingService.Messenger.Subscribe<SagaTaskAchievedDto>(
                SagaTaskCompletedMessage, OnTaskCompleted);
            if (_disposed)
            {
                subscription?.Dispose();
                return;
            }
            _subscription = subscription;
        }

        private Task OnTaskCompleted(Message<SagaTaskAchievedDto> message)
        {
            // Only the payload's taskId is carried into the model.
            TaskAchieved.Invoke(new SagaTaskAchievedModel(message.Payload.taskId));
            return Task.CompletedTask;
        }

        public async Task<SagaLobbyInfoModel> GetSagaInfo()
        {
            // Whatever the strategy yields for a recoverable exception is passed on to the builder
            // as the DTO.
            var dto = await Exec.AsyncBlock(_api.GetSagaLobbyInfo)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();
            var model = _modelsBuilder.BuildLobbyInfoModel(dto);
            // Stored for other saga code. The storage turns a null world id into an empty string.
            _sagaUserState.WorldId = model.WorldId;
            return model;
        }

        public async Task<SagaWorldInfoModel> GetSagaWorldInfo(string worldId)
        {
            var dto = await Exec.AsyncBlock(() => _api.GetSagaWorldInfo(worldId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();
            return _modelsBuilder.BuildWorldInfoModel(dto);
        }

        public async Task<SagaIslandModel> GetSagaIslandInfo(string worldId, string islandId, CancellationToken token)
        {
            var dto = await Exec.AsyncBlock(() => _api.GetSagaIslandInfo(worldId, islandId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();
            return await ProcessSagaIslandModel(dto, islandId, token);
        }

        private async Task<SagaIslandModel> ProcessSagaIslandModel(SagaIslandDto dto, string islandId, CancellationToken token)
        {
            // A null DTO, a missing asset id or an already cancelled token returns Empty without
            // loading any config.
            if (dto == null || dto.assetId.IsNullOrEmpty() || token.IsCancellationRequested)
            {
                return SagaIslandModel.Empty;
            }
            // Loads the "stepsConfigs" object of the island's asset, possibly from cache.
            var islandConfig = await _dynamicAssetsService.GetObjectAssetWithCache<SagaIslandConfigDto>(dto.assetId, "stepsConfigs", token);
            // Checked again after the await because cancellation can happen while the config
            // loads. In that case the caller gets Empty instead of a built model.
            return token.IsCancellationRequested
                ? SagaIslandModel.Empty
                : _modelsBuilder.BuildIslandModel(dto, islandConfig);
        }

        public async Task<SagaProceedModel> ProceedStep(string islandId, string stepId)
        {
            var dto = await Exec.AsyncBlock(() => _api.ProceedStep(islandId, stepId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();
            return _modelsBuilder.BuildProceedModel(dto);
        }

        public async Task<SagaIslandModel> OpenGate(string worldId, string islandId, string stepId, CancellationToken token)
        {
            var dto = await Exec.AsyncBlock(() => _api.OpenGate(worldId, islandId, stepId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();
            // Uses the same island processing as GetSagaIslandInfo, so the result is Empty under
            // the same conditions.
            return await ProcessSagaIslandModel(dto, islandId, token);
        }

        public async Task<SagaRewardsModel> CollectMandatoryReward(string worldId, string islandId, string stepId)
        {
            var dto = await Exec.AsyncBlock(() => _api.CollectMandatoryReward(worldId, islandId, stepId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();
            return _modelsBuilder.BuildSagaRewardsModel(dto);
        }

        public void Dispose()
        {
            // The flag is set before disposing so that a subscription still in flight disposes
            // itself when it arrives.
            _disposed = true;
            _subscription?.Dispose();
        }
    }
}
