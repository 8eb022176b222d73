/*
 * Wraps the jackpot API and messaging. On construction it subscribes to the
 * "reward-rules.config-update" message and raises SagaJackpotConfigUpdated for each one.
 * GetSagaJackpotSpinInfo fetches a machine's spin info and turns it into a model through the
 * builder. Dispose marks the service disposed and ends the subscription.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using Messaging;
using SF.Common.Utils;
using BRITEVEX.Messaging;
using BRITEVEX.SagaJackpot.API;
using BRITEVEX.SagaJackpot.Builder;
using BRITEVEX.SagaJackpot.Model;

namespace BRITEVEX.SagaJackpot.Service
{
    public class SagaJackpotService : ISagaJackpotService, IDisposable
    {
        public static readonly string SagaJackpotConfigUpdateMessage = "reward-rules.config-update";

        private readonly IExecutionStrategies _executionStrategies;
        private readonly ISagaJackpotApi _api;
        private readonly ISagaJackpotModelBuilder _modelsBuilder;
        private readonly ISlotomaniaMessagingService _messagingService;

        /// <summary>
        /// Starts with an empty handler, so OnMessageReceived can raise it without a null check.
        /// </summary>
        public event Action SagaJackpotConfigUpdated = () => { };

        private IDisposable _subscription;
        private bool _disposed;

        public SagaJackpotService(IExecutionStrategies executionStrategies, ISagaJackpotApi api, ISagaJackpotModelBuilder modelsBuilder, ISlotomaniaMessagingService messagingService)
        {
            _executionStrategies = executionStrategies;
            _api = api;
            _modelsBuilder = modelsBuilder;
            _messagingService = messagingService;

            // Fire-and-forget: the subscription completes later, so a Dispose before it finishes
            // leaves _subscription null and the late subscription is disposed once it arrives.
            SubscribeOnUpdates();
        }

        private async void SubscribeOnUpdates()
        {
            var subscription = await _messagingService.Messenger.SubscribeEmptyMessage(SagaJackpotConfigUpdateMessage, OnMessageReceived);
            if (_disposed)
            {
                // The null-conditional tolerates a subscribe call that yields no subscription
                // object.
                subscription?.Dispose();
                return;
            }
            _subscription = subscription;
        }

        /// <summary>
        /// The message has no payload; the handler only forwards the signal and returns an already
        /// completed task.
        /// </summary>
        private Task OnMessageReceived()
        {
            SagaJackpotConfigUpdated();
            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// The execution strategy is given null as its fallback value, so a failed API call reaches
        /// the builder as a null DTO.
        /// </summary>
        public async Task<SagaJackpotsFullSpinInfoModel> GetSagaJackpotSpinInfo(int machineId)
        {
            var dto = await Exec.AsyncBlock(() => _api.GetSagaJackpotSpinInfo(machineId))
                                .With(func => _executionStrategies.ReturnOnException(func, null))
                                .Build();

            return _modelsBuilder.Build(dto);
        }

        /// <summary>
        /// Sets the flag before disposing, so a subscription still pending sees it when it
        /// completes and releases itself.
        /// </summary>
        public void Dispose()
        {
            _disposed = true;
            _subscription?.Dispose();
        }
    }
}
