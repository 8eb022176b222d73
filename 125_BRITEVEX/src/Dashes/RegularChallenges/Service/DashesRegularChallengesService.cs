/*
 * Keeps the client's copy of the regular-challenges storage. Data arrives from three sources. The
 * polling base class reads SingleTask and passes the result to ProcessData. The messaging
 * subscription pushes updates. RefreshInfo and Start are called explicitly. Every DTO passes
 * through ProcessChallengesData, which first fetches active arena rewards for the challenges'
 * reward ids and then builds the storage. The ChallengesStorage setter reschedules polling from
 * the storage's expiration and raises ChallengesUpdated only when the value changed.
 * SetExpiredModel replaces valid storage with Expired. The GetStorage extension lets callers wait
 * for the first update while the storage is still Initial.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Messaging;
using SF.Common.Utils;
using SF.Common.Utils.Polling;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common;
using BRITEVEX.ArenaRewards.API;
using BRITEVEX.ArenaRewards.API.Model;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Dto;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model;
using BRITEVEX.Messaging;
using XLog;

namespace BRITEVEX.Dashes.RegularChallenges.Service
{
    public class DashesRegularChallengesService :
        SingleTaskPollingServiceBase<DashesRegularChallengesInfoDto>, IDashesRegularChallengesService
    {
        /// <summary>
        /// 5 * 60 * 1000 = 300000 ms (five minutes). It is passed to the base constructor together
        /// with the 60000 ms initial value.
        /// </summary>
        private const int ArenaRefreshIntervalMs = 5 * 60 * 1000;
        private const int InitialIntervalMs = 60000;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesRegularChallengesService));
        /// <summary>
        /// Topic name used for the messaging subscription.
        /// </summary>
        public const string UpdateMessage = "challenges";
        private readonly DashesRegularChallengesApi _api;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IArenaRewardsService _arenaRewardsService;
        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly DashesRegularChallengeModelsBuilder _builder;
        /// <summary>
        /// Assigned only after the asynchronous subscribe completes, so it can still be null when
        /// Dispose runs.
        /// </summary>
        private IDisposable _subscriptionToken;

        public event Action ChallengesUpdated = () => { };

        public DashesRegularChallengesService(
            DashesRegularChallengesApi api,
            IExecutionStrategies executionStrategies,
            IPollingService pollingService,
            IArenaRewardsService arenaRewardsService,
            IThreadEnvironment gameThreadEnvironment,
            ISlotomaniaMessagingService messagingService,
            DashesRegularChallengeModelsBuilder builder)
            : base(pollingService, gameThreadEnvironment, ArenaRefreshIntervalMs, InitialIntervalMs)
        {
            _api = api;
            _executionStrategies = executionStrategies;
            _arenaRewardsService = arenaRewardsService;
            _messagingService = messagingService;
            _builder = builder;

            // Async void, so the constructor returns before the subscription exists.
            SubscribeForChallengesUpdates();
        }

        /// <summary>
        /// Starts as Initial, which GetStorage treats as "not loaded yet".
        /// </summary>
        private DashesRegularChallengesStorage _challengesStorage = DashesRegularChallengesStorage.Initial;

        public DashesRegularChallengesStorage ChallengesStorage
        {
            get { return _challengesStorage; }
            private set
            {
                // When the new storage compares equal, polling is not rescheduled and no event is
                // raised.
                if (_challengesStorage != value)
                {
                    _challengesStorage = value;
                    
                    // Polling is rescheduled from the new expiration before subscribers are
                    // notified.
                    SetupPollingTask(_challengesStorage.Expiration);
                        
                    ChallengesUpdated();
                }
            }
        }

        protected override void SetExpiredModel()
        {
            base.SetExpiredModel();
            
            // Writes the backing field directly, so no polling task is set up from the Expired
            // storage. Subscribers are still notified.
            if (_challengesStorage.IsValid)
            {
                _challengesStorage = DashesRegularChallengesStorage.Expired;
                ChallengesUpdated();
            }
        }

        /// <summary>
        /// Expression-bodied, so every read starts a new GetChallenges request.
        /// </summary>
        protected override Task<DashesRegularChallengesInfoDto> SingleTask => GetChallenges();

        public Task<DashesRegularChallengesStorage> RefreshInfo()
        {
            // The fetched DTO goes through the same ProcessChallengesData path, so the caller
            // receives the storage that was built from it.
            return Observable.FromAsync<DashesRegularChallengesInfoDto>(GetChallenges).Then(ProcessChallengesData);
        }
        
        public Task<DashesRegularChallengesStorage> Start([NotNull] params DashesRegularChallengeModel[] challenges)
        {
            // Only the challenge ids are sent. Calling with no arguments sends an empty array.
            var ids = challenges.Select(c => c.Id).ToArray();
            return Observable.FromAsync<DashesRegularChallengesInfoDto>(() => StartChallenges(ids)).Then(ProcessChallengesData);
        }

        public override void Dispose()
        {
            base.Dispose();
            _subscriptionToken.DisposeIfNotNull();
        }

        private Task<DashesRegularChallengesInfoDto> StartChallenges(long[] ids)
        {
            Log.Info($"StartChallenges({string.Join(",", ids)})");
            // The API call runs under the execution strategy, with LogException handed over as the
            // exception handler.
            return Exec.AsyncBlock(() => _api.StartChallenge(ids))
                .With(func => _executionStrategies.ExecuteOnException(func, LogException))
                .Build();
        }

        private Task<DashesRegularChallengesInfoDto> GetChallenges()
        {
            Log.Info("GetChallenges");
            return Exec.AsyncBlock(() => _api.GetChallenges())
                .With(func => _executionStrategies.ExecuteOnException(func, LogException))
                .Build();
        }

        /// <summary>
        /// Polling results enter here; the task returned by ProcessChallengesData is not awaited.
        /// </summary>
        protected override void ProcessData(DashesRegularChallengesInfoDto dto)
        {
            ProcessChallengesData(dto);
        }

        private async void SubscribeForChallengesUpdates()
        {
            Log.Info("Subscribe for Challenges Updates");
            _subscriptionToken = await _messagingService.Messenger.Subscribe<DashesRegularChallengesInfoDto>(UpdateMessage, OnMessagesReceived, replayMode:MessageReplayMode.Replay);
            // Dispose may have run while the subscribe call was pending and found the token still
            // null, so it is released here.
            if (DisposeToken.IsCancellationRequested)
            {
                _subscriptionToken.DisposeIfNotNull();
            }
        }

        private Task OnMessagesReceived(Message<DashesRegularChallengesInfoDto> response)
        {
            var data = response.Payload;
            Log.Info($"Challenge message data received: {data}");
            // Messages without a payload are ignored.
            if (data != null)
            {
                ProcessChallengesData(data);
            }
            return TaskUtils.CompletedTask;
        }

        private Task<DashesRegularChallengesStorage> ProcessChallengesData(DashesRegularChallengesInfoDto dto)
        {
            // Rewards are fetched first, and the storage is built only after that task completes.
            return Observable.FromAsync<ActiveArenaRewardsModel[]>(() => GetActiveRewards(dto)).Then(r => BuildChallengesData(dto, r));
        }

        private Task<DashesRegularChallengesStorage> BuildChallengesData(DashesRegularChallengesInfoDto dto, ActiveArenaRewardsModel[] activeRewards)
        {
            ChallengesStorage = _builder.Build(dto, activeRewards);
            return Task.FromResult(ChallengesStorage);
        }

        public Task<ActiveArenaRewardsModel[]> GetActiveRewards(DashesRegularChallengesInfoDto dto)
        {
            // Missing DTO, missing list, null entries and empty reward ids all drop out.
            // Duplicates are kept. Challenges with reward ids "r1", "" and null yield ["r1"].
            var rewardsIds = dto?.challenges?
                                 .Where(c => !string.IsNullOrEmpty(c?.rewardId))
                                 .Select(c => c.rewardId)
                                 .ToArray()
                             ?? new string[0];

            // With no reward ids, the rewards service is not called.
            if (rewardsIds.Length == 0)
                return Task.FromResult(new ActiveArenaRewardsModel[0]);

            return _arenaRewardsService.GetActive(rewardsIds);
        }

        /// <summary>
        /// Logs a warning and returns a completed task.
        /// </summary>
        private static Task LogException(Exception exception)
        {
            Log.Warn($"Error happened while trying to Get/Start Challenges: {exception}");
            return TaskUtils.CompletedTask;
        }
    }

    public static class DashesRegularChallengesServiceExtension
    {
        public static Task<DashesRegularChallengesStorage> GetStorage(this IDashesRegularChallengesService service, CancellationToken token)
        {
            // While still Initial, the caller waits for the next ChallengesUpdated or for
            // cancellation, whichever comes first.
            if (service.ChallengesStorage == DashesRegularChallengesStorage.Initial)
            {
                var challengesStorageChangedTask = new TaskCompletionSource<DashesRegularChallengesStorage>();

                // Declared as null first so the lambda can refer to itself when unsubscribing.
                Action lambda = null;
                IDisposable tokenRegistration = null;
                lambda = new Action(() =>
                {
                    service.ChallengesUpdated -= lambda;
                    tokenRegistration?.Dispose();
                    // Cancellation also completes with the current storage rather than cancelling
                    // the task.
                    challengesStorageChangedTask.SetResult(service.ChallengesStorage);
                });
                service.ChallengesUpdated += lambda;
                // If the token is already cancelled, Register runs the lambda at once while
                // tokenRegistration is still null, which is why it is disposed with ?. inside the
                // lambda.
                tokenRegistration = token.Register(lambda);
                return challengesStorageChangedTask.Task;
            }
            // Empty storage triggers a fresh fetch from the API.
            if (service.ChallengesStorage == DashesRegularChallengesStorage.Empty)
            {
                return service.RefreshInfo();
            }

            // Any other storage, including Expired, is returned as it stands.
            return Task.FromResult(service.ChallengesStorage);
        }
    }
}
