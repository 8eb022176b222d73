/*
 * Schedules an ad-model refresh for the moment the next ad cooldown ends. Each ads-updated event
 * reads the next cooldown in seconds, drops any pending timer and, when the value is positive,
 * starts a one-shot GameTimer. When that timer elapses it is torn down and the ad models are
 * refreshed. At most one timer is held at a time, and it is removed again on dispose.
 */
using System;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using SF.Common.Controllers.Infra;
using XLog;

namespace BRITEVEX.RewardedVideos.Controller
{
    public class RewardedVideosCooldownController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RewardedVideosCooldownController");

        private readonly IAdCooldownProvider _adCooldownProvider;
        private readonly IAdModelsStorage _adModelsStorage;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly Monosyne.Game _game;

        /// <summary>
        /// Handle of the ads-updated subscription made in OnInitialize; disposed in OnDispose.
        /// </summary>
        private IDisposable _updateSubcription;
        /// <summary>
        /// The pending cooldown timer, or null when no cooldown is scheduled.
        /// </summary>
        private GameTimer _cooldownTimer;
        
        public RewardedVideosCooldownController(
            IEventBusSubscriber eventBusSubscriber,
            IAdCooldownProvider adCooldownProvider,
            IAdModelsStorage adModelsStorage,
            Monosyne.Game game)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _adCooldownProvider = adCooldownProvider;
            _adModelsStorage = adModelsStorage;
            _game = game;
        }

        protected override void OnInitialize()
        {
            _updateSubcription = _eventBusSubscriber.SubscribeSimple(
                "BRITEVEX.RewardedVideos",
                "RewardedVideosAdsUpdated",
                OnAdsUpdated);
        }

        private void OnAdsUpdated()
        {
            var cd = _adCooldownProvider.GetNextCooldownSec();
            // The old timer goes first, so an update whose cooldown is zero or negative just
            // cancels the pending refresh.
            RemoveTimer();
            
            if (cd > 0)
            {
                Log.Info($"Ad cooldown started. Elapse in {cd} sec.");
                // Seconds become timer units by multiplying by 1000; a cooldown of 30 gives 30000.
                _cooldownTimer = new GameTimer(cd * 1000, _game.FramePulse, GameTimer.TimerMode.OneShot);
                _cooldownTimer.Elapsed += OnCooldownElapsed;
            }
        }

        /// <summary>
        /// Stops the timer and unhooks the handler; with no timer it does nothing.
        /// </summary>
        private void RemoveTimer()
        {
            if (_cooldownTimer != null)
            {
                _cooldownTimer.Stop();
                _cooldownTimer.Elapsed -= OnCooldownElapsed;
                _cooldownTimer = null;
            }
        }

        private void OnCooldownElapsed()
        {
            // The timer is cleared before the refresh, so a new timer started by any update that
            // the refresh triggers is not torn down by this handler.
            RemoveTimer();
            Log.Info("Add cooldown elapsed.");
            _adModelsStorage.UpdateAdModels();
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            RemoveTimer();
            _updateSubcription.Dispose();
        }
    }
}
