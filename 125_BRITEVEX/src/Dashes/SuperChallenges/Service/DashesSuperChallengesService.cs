/*
 * Keeps the current super challenge model up to date from two sources: the base polling loop,
 * which runs SingleTask and passes the result to ProcessData, and messenger pushes on the
 * "dashes.super" subject. Both paths, and RefreshInfo, end in ProcessSuperChallengesData, which
 * builds a model and assigns it through the property setter. A changed model re-arms polling from
 * its Expiration and raises SuperChallengeUpdated. The extension method lets callers wait for the
 * first model, force a fetch when the model is Empty, or reuse the cached one.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Threading;
using Newtonsoft.Json;
using SF.Common;
using SF.Common.Logging;
using SF.Common.Utils;
using SF.Common.Utils.Polling;
using BRITEVEX.Dashes.SuperChallenges.Api;
using BRITEVEX.Dashes.SuperChallenges.Api.Dto;
using BRITEVEX.Dashes.SuperChallenges.Api.Model;
using BRITEVEX.Messaging;
using XLog;
using Messaging;

namespace BRITEVEX.Dashes.SuperChallenges.Service
{
    public class DashesSuperChallengesService : SingleTaskPollingServiceBase<DashesSuperChallengesFeatureInfoDto>,
        IDashesSuperChallengesService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DashesSuperChallengesService");

        public const string UpdateMessage = "dashes.super";

        /// <summary>
        /// Both intervals are in milliseconds and go to the base constructor: 600000 is ten minutes
        /// and 60000 is one minute.
        /// </summary>
        private const int ExpirationRefreshIntervalMs = 600000;
        private const int ArenaRefreshIntervalMs = 60000;

        private readonly DashesSuperChallengesApi _api;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IRenvatraMessagingService _messagingService;
        private readonly DashesSuperChallengesFeatureModelBuilder _builder;

        private IDisposable _subscriptionToken;

        public event Action SuperChallengeUpdated = delegate { };

        public DashesSuperChallengesService(DashesSuperChallengesApi api,
            IExecutionStrategies executionStrategies, 
            IRenvatraMessagingService messagingService,
            DashesSuperChallengesFeatureModelBuilder builder,
            IPollingService pollingService, 
            IThreadEnvironment gameThreadEnvironment) : 
            base(pollingService, gameThreadEnvironment, ExpirationRefreshIntervalMs, ArenaRefreshIntervalMs)
        {
            _api = api;
            _executionStrategies = executionStrategies;
            _messagingService = messagingService;
            _builder = builder;

            // The call is async void, so the constructor returns before the subscription token has
            // been assigned.
            SubscribeForSuperChallengesUpdates();
        }

        private DashesSuperChallengesFeatureInfoModel _superChallengeFeatureInfo =
            DashesSuperChallengesFeatureInfoModel.Initial;

        public DashesSuperChallengesFeatureInfoModel SuperChallengeFeatureInfo
        {
            get => _superChallengeFeatureInfo;
            private set
            {
                // When the builder yields a model that compares equal to the stored one, polling
                // is not re-armed and no event is raised.
                if (_superChallengeFeatureInfo != value)
                {
                    _superChallengeFeatureInfo = value;
                    
                    SetupPollingTask(_superChallengeFeatureInfo.Expiration);

                    SuperChallengeUpdated();
                }
            }
        }

        protected override void SetExpiredModel()
        {
            base.SetExpiredModel();
            
            // This writes the backing field instead of the property, so the expired state does not
            // call SetupPollingTask; subscribers are still notified explicitly.
            _superChallengeFeatureInfo = DashesSuperChallengesFeatureInfoModel.Expired;
            
            SuperChallengeUpdated();
        }

        protected override Task<DashesSuperChallengesFeatureInfoDto> SingleTask => GetSuperChallengeInfo();

        public Task<DashesSuperChallengesFeatureInfoModel> RefreshInfo()
        {
            return Observable.FromAsync(GetSuperChallengeInfo)
                .Then(ProcessSuperChallengesData);
        }

        private Task<DashesSuperChallengesFeatureInfoDto> GetSuperChallengeInfo()
        {
            Log.Info("GetSuperChallengeInfo");
            // Any exception from the API call becomes a null result, so a failed request yields
            // null rather than a faulted task.
            return Exec.AsyncBlock(() => _api.GetInfo("super"))
                .With(func => _executionStrategies.ReturnOnException<Exception, DashesSuperChallengesFeatureInfoDto>(func, null))
                .Build();
        }

        protected override void ProcessData(DashesSuperChallengesFeatureInfoDto dto)
        {
            // The dto may be null here when the fetch failed, and it reaches the builder
            // unchanged; pushed messages with a null payload are dropped instead.
            ProcessSuperChallengesData(dto);
        }

        
        private async void SubscribeForSuperChallengesUpdates()
        {
            Log.Info("Subscribe for Challenges Updates");

            _subscriptionToken = await _messagingService.Messenger.Subscribe<DashesSuperChallengesFeatureInfoDto>( 
                UpdateMessage,
                OnMessagesReceived);
            // If the service was disposed while the subscription was pending, Dispose found no
            // token to release, so the new subscription is released here.
            if (DisposeToken.IsCancellationRequested)
            {
                _subscriptionToken.DisposeIfNotNull();
            }
        }

        private Task OnMessagesReceived(Message<DashesSuperChallengesFeatureInfoDto> message)
        {
            var update = message.Payload;
            Log.Info($"{nameof(DashesSuperChallengesFeatureInfoDto)} message data received: {update}");

            if (update != null)
            {
                ProcessSuperChallengesData(update);
            }

            return TaskUtils.CompletedTask;
        }

        private Task<DashesSuperChallengesFeatureInfoModel> ProcessSuperChallengesData(
            DashesSuperChallengesFeatureInfoDto data)
        {
            SuperChallengeFeatureInfo = _builder.Build(data);
            
            return Task.FromResult(SuperChallengeFeatureInfo);
        }

        public override void Dispose()
        {
            base.Dispose();
            _subscriptionToken.DisposeIfNotNull();
        }
    }

    public static class DashesSuperChallengesServiceExtension
    {
        public static Task<DashesSuperChallengesFeatureInfoModel> GetFeatureInfo(this IDashesSuperChallengesService service, CancellationToken token)
        {
            // Initial means no model has been produced yet. The returned task completes on the
            // next SuperChallengeUpdated or when the token is cancelled, and in both cases it
            // yields whatever model is current at that moment, not a cancelled task.
            if (service.SuperChallengeFeatureInfo == DashesSuperChallengesFeatureInfoModel.Initial)
            {
                var taskSource = new TaskCompletionSource<DashesSuperChallengesFeatureInfoModel>();
                Action lambda = null;
                IDisposable tokenRegistration = null;
                // The handler removes itself and drops the token registration so later updates do
                // not reach it; TrySetResult keeps a racing second call from the other source from
                // throwing.
                lambda = () =>
                {
                    service.SuperChallengeUpdated -= lambda;
                    tokenRegistration.DisposeIfNotNull();
                    taskSource.TrySetResult(service.SuperChallengeFeatureInfo);
                };
                service.SuperChallengeUpdated += lambda;
                // If the token is already cancelled, Register runs the lambda at once, before
                // tokenRegistration is assigned, which is why the lambda disposes it only when it
                // is non-null.
                tokenRegistration = token.Register(lambda);
                return taskSource.Task;
            }

            if (service.SuperChallengeFeatureInfo == DashesSuperChallengesFeatureInfoModel.Empty)
            {
                // An Empty model triggers a fresh fetch through RefreshInfo rather than being
                // returned as is.
                return service.RefreshInfo();
            }
			
            return Task.FromResult(service.SuperChallengeFeatureInfo);
        }
    }
}
