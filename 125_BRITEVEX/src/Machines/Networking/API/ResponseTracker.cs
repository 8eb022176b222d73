/*
 * Watches game responses and total-bet reloads and hands results to the game thread. Responses
 * with a positive total bet raise GameBetDataUpdate there. A ReloadBetsRequest on its own topic
 * asks GameFeatureRequestor for total bets using the last multiplier seen on the TotalBet topic,
 * then either raises GameFeaturesUpdate and publishes TotalBetsUpdated or publishes
 * TotalBetsUpdateFailed. The subscriptions made in the constructor last until Dispose.
 */
namespace BRITEVEX.Machines.Networking.API
{
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System;
    using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
    using global::EventBus;
    using BRITEVEX.GameNRE.Model;
    using Monosyne.Threading;
    using Monosyne.Ext;
    using global::EventBus.Extensions;

    public class ResponseTracker : IResponseTracker, IResponseTrackerEvent, IDisposable
    {
        private const string TopicName = "BRITEVEX.Machines:ResponseTracker";

        private readonly IThreadEnvironment _gameThreadEnvironment;
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _disposables;
        /// <summary>
        /// Starts at 0 and holds the last TotalBetMultiplierUpdated value, so a reload before any
        /// update requests with 0.
        /// </summary>
        private double _totalBetMultiplier;

        public ResponseTracker(
            IThreadEnvironment gameThreadEnvironment,
            IEventBusService eventBusService)
        {
            _gameThreadEnvironment = gameThreadEnvironment;
            _eventBusService = eventBusService;

            _disposables = new List<IDisposable>
            {
                eventBusService.SubscribeSimple(TopicName, "ReloadBetsRequest", OnReloadBets),
                eventBusService.Subscribe<double>("TotalBet", "TotalBetMultiplierUpdated", OnTotalBetMultiplierUpdate)
            };
        }

        private void OnTotalBetMultiplierUpdate(double multiplier)
        {
            _totalBetMultiplier = multiplier;
        }

        public IGameFeatureRequestor GameFeatureRequestor { get; set; }

        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check.
        /// </summary>
        public event Action<NreTotalBets> GameFeaturesUpdate = _ => { };

        /// <summary>
        /// A null result or an empty availableTotalBets list leads to TotalBetsUpdateFailed,
        /// published from the continuation's thread; only the success work is marshalled to the
        /// game thread.
        /// </summary>
        private async void OnReloadBets()
        {
            NreTotalBets feature = await ReceiveGameFeature();
            if (feature != null && !feature.availableTotalBets.IsNullOrEmpty())
            {
                _gameThreadEnvironment.MarshalAsync(() =>
                {
                    GameFeaturesUpdate(feature);
                    _eventBusService.PublishSimple(TopicName, "TotalBetsUpdated");
                });
            }
            else
            {
                _eventBusService.PublishSimple(TopicName, "TotalBetsUpdateFailed");
            }
        }

        public event Action<BetInfoDto> GameBetDataUpdate = _ => { };

        public virtual void ProcessResponse(IGameResponse response)
        {
            if (response != null)
            {
                // Assumes GameResponseDto is set whenever the response itself is non-null.
                TrackBetInfo(response.GameResponseDto.BetInfoDto);
            }
        }

        /// <summary>
        /// Any exception, including a NullReferenceException when GameFeatureRequestor is unset,
        /// completes the source with null instead of faulting it, so the awaiting reload never
        /// throws.
        /// </summary>
        private async void OnResponse(TaskCompletionSource<NreTotalBets> tcs)
        {
            try
            {
                var data = await GameFeatureRequestor.DoRequest(_totalBetMultiplier);
                tcs.TrySetResult(data);
            }
            catch (Exception)
            {
                tcs.TrySetResult(null);
            }
        }

        private async Task<NreTotalBets> ReceiveGameFeature()
        {
            var tcs = new TaskCompletionSource<NreTotalBets>();
            _gameThreadEnvironment.Marshal(() => OnResponse(tcs));
            return await tcs.Task;
        }

        private void TrackBetInfo(BetInfoDto info)
        {
            // Skips null info and a TotalBet of 0 or below, so zero-bet responses never raise
            // GameBetDataUpdate.
            if (info != null && info.TotalBet > 0)
            {
                _gameThreadEnvironment.MarshalAsync(() => GameBetDataUpdate(info));
            }
        }

        public void Dispose()
        {
            _disposables.DisposeAll();
            _disposables.Clear();
        }
    }
}
