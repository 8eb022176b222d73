/*
 * Keeps the Dashes bank model current from two sources: a periodic request run through the polling
 * base class, and pushed "dashes.bank" messages from the messaging service. Polled results, pushed
 * messages and explicit RefreshBankModel calls all end in UpdateModel. UpdateModel drops null
 * payloads and payloads older than the current one, rebuilds the model through the builder and
 * raises BankModelUpdated. The message subscription starts in the constructor and is released in
 * Dispose. The GetData extension returns a model to callers, waiting for the first update while
 * the model is still Initial.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Messaging;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.Utils;
using SF.Common.Utils.Polling;
using BRITEVEX.Dashes.Bank.Api;
using BRITEVEX.Dashes.Bank.Builder;
using BRITEVEX.Dashes.Bank.Model;
using BRITEVEX.Dashes.Bank.Model.Dto;
using BRITEVEX.Messaging;
using XLog;

namespace BRITEVEX.Dashes.Bank.Service
{
    public class DashesBankService : SingleTaskPollingServiceBase<DashesBankDto>, IDashesBankService
    {
        public DashesBankModel DashesBankModel => _model;
        /// <summary>
        /// Starts with an empty delegate so UpdateModel can raise the event without a null check
        /// when nobody is subscribed.
        /// </summary>
        public event Action BankModelUpdated = () => { };

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesBankService));

        public const string BankUpdateMessage = "dashes.bank";

        /// <summary>
        /// 60 * 1000 = 60000 ms; this and the 20000 ms value below go only to the base constructor.
        /// </summary>
        private const int RefreshIntervalMs = 60 * 1000;
        private const int InitialRefreshIntervalMs = 20000;

        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly IDashesBankApi _dashesBankApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IDashesBankModelBuilder _bankModelBuilder;

        private DashesBankModel _model = DashesBankModel.Initial;
        /// <summary>
        /// Timestamp of the payload behind _model; it starts at 0, so the first payload with a
        /// non-negative timestamp is accepted.
        /// </summary>
        private double _modelTimestamp;
        /// <summary>
        /// Filled only after the asynchronous subscription completes; released in Dispose.
        /// </summary>
        private IDisposable[] _subscriptionTokens;

        public DashesBankService(
            ISlotomaniaMessagingService messagingService,
            IDashesBankApi dashesBankApi,
            IExecutionStrategies executionStrategies,
            IDashesBankModelBuilder bankModelBuilder,
            IPollingService pollingService,
            IThreadEnvironment gameThreadEnvironment)
            : base(pollingService, gameThreadEnvironment, RefreshIntervalMs, InitialRefreshIntervalMs)
        {
            _messagingService = messagingService;
            _dashesBankApi = dashesBankApi;
            _executionStrategies = executionStrategies;
            _bankModelBuilder = bankModelBuilder;

            // Not awaited, so the constructor returns before the subscription token exists.
            SubscribeMessaging();
        }

        /// <summary>
        /// Each read of this property starts a new GetBankState request.
        /// </summary>
        protected override Task<DashesBankDto> SingleTask => RequestDashesBankState();

        protected override void ProcessData(DashesBankDto data)
        {
            // Polled data goes through the same UpdateModel path as pushed messages, so the
            // timestamp check applies to both.
            UpdateModel(data);
        }

        private async void SubscribeMessaging()
        {
            var token = await _messagingService.Messenger.Subscribe<DashesBankDto>(BankUpdateMessage, OnBankMessagesReceived);

            _subscriptionTokens = new[] { token };

            // If the service was disposed while Subscribe was pending, the new token is released
            // at once so the subscription does not outlive it.
            if (DisposeToken.IsCancellationRequested)
            {
                _subscriptionTokens.DisposeAll();
            }
        }

        private Task OnBankMessagesReceived(global::Messaging.Message<DashesBankDto> message)
        {
            var data = message.Payload;

            Log.Info($"{nameof(OnBankMessagesReceived)} Message data : {data}");
            UpdateModel(data);

            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Fetches outside the polling schedule and returns _model afterwards; if the payload was
        /// null or older than the current one, the caller gets the unchanged model.
        /// </summary>
        public async Task<DashesBankModel> RefreshBankModel()
        {
            var dashesBankApiGet = await RequestDashesBankState();
            UpdateModel(dashesBankApiGet);

            return _model;
        }

        private void UpdateModel(DashesBankDto dto)
        {
            if (dto == null)
            {
                Log.Error("Invalid data received");
                return;
            }
            // Runs before the timestamp check, so even a stale payload clears the pending polling
            // task.
            ClearPollingTask();

            // Only strictly older payloads are dropped, and equal timestamps replace the model.
            // Example: with _modelTimestamp 100, a payload stamped 99 is ignored, while one
            // stamped 100 or 101 rebuilds the model.
            if (dto.timestamp < _modelTimestamp)
            {
                Log.Warn($"Model NOT updated. Received older message than existing. Received timestamp {dto.timestamp}, current model received with {_modelTimestamp}.");
                return;
            }

            // Timestamp and model are stored before the event fires, so handlers read the new
            // model through DashesBankModel.
            _modelTimestamp = dto.timestamp;
            _model = BuildBankModel(dto);
            Log.Info("Model updated");

            BankModelUpdated();
        }

        private Task<DashesBankDto> RequestDashesBankState()
        {
            // Routes any exception from GetBankState to LogException through the execution
            // strategy.
            return Exec.AsyncBlock(() => _dashesBankApi.GetBankState())
                .With(func => _executionStrategies.ExecuteOnException<Exception, DashesBankDto>(func, LogException))
                .Build();
        }

        private DashesBankModel BuildBankModel(DashesBankDto dto)
        {
            return _bankModelBuilder.Build(dto);
        }

        private Task LogException(Exception exception)
        {
            Log.Warn($"Error happened while trying to Get {nameof(DashesBankDto)}: {exception}");

            return TaskUtils.CompletedTask;
        }

        public override void Dispose()
        {
            base.Dispose();

            _subscriptionTokens.DisposeAll();
        }
    }

    public static class DashesBankServiceExtension
    {
        /// <summary>
        /// Takes one of three paths. While the model is Initial, the task completes on the next
        /// BankModelUpdated or on cancellation, with whatever model the service holds then. When it
        /// is Empty, a fresh request goes through RefreshBankModel. Otherwise the current model is
        /// returned at once.
        /// </summary>
        public static Task<DashesBankModel> GetData(this IDashesBankService service, CancellationToken token)
        {
            if (service.DashesBankModel == DashesBankModel.Initial)
            {
                var taskSource = new TaskCompletionSource<DashesBankModel>();
                // Declared null first so the lambda can refer to itself when unsubscribing.
                Action lambda = null;
                IDisposable tokenRegistration = null;
                lambda = () =>
                {
                    // The handler removes itself, so later updates do not set the result again; a
                    // cancel racing an update is ignored by TrySetResult.
                    service.BankModelUpdated -= lambda;
                    // Null when the token was already cancelled, because Register then runs the
                    // lambda at once, before the assignment below.
                    tokenRegistration?.Dispose();
                    taskSource.TrySetResult(service.DashesBankModel);
                };
                service.BankModelUpdated += lambda;

                // Registered after the event subscription, so whichever comes first, an update or
                // a cancellation, completes the task.
                tokenRegistration = token.Register(lambda);

                return taskSource.Task;
            }

            if (service.DashesBankModel == DashesBankModel.Empty)
            {
                return service.RefreshBankModel();
            }

            return Task.FromResult(service.DashesBankModel);
        }
    }
}
