/*
 * Shows, counts down and hides the raid alert in its view, following NextRaidDateTimeUtc from the
 * time service. Enable subscribes to NextRaidTimeUpdated and builds a local CountDownTimer whose
 * ticks set the view text and whose expiry hides the alert. It then syncs once right away. Each
 * later update either restarts the timer for the new raid time or hides the alert. Disable, which
 * also runs on view disposal, undoes Enable.
 */
using System;
using Monosyne;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.CasinoGuard.Timer.Service;
using BRITEVEX.CasinoGuard.Timer.View.Interface;
using BRITEVEX.Presenters;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Timer.View
{
    public class CasinoGuardRaidAlertTimerPresenter : PresenterBase<ICasinoGuardRaidAlertTimerView>
    {
        private readonly Game _game;
        private readonly ICasinoGuardTimeService _challengeTimeService;
        private readonly IDateTimeService _dateTimeService;
        
        private CountDownTimer _countDownTimer;

        public CasinoGuardRaidAlertTimerPresenter(
            PresenterParameters parameters,
            Game game,
            ICasinoGuardTimeService challengeTimeService,
            IDateTimeService dateTimeService) : base(parameters)
        {
            _game = game;
            _challengeTimeService = challengeTimeService;
            _dateTimeService = dateTimeService;
        }

        public void Enable()
        {
            // Running Disable first lets Enable be called again without double subscriptions or a
            // previous timer left running.
            Disable();
            
            _challengeTimeService.NextRaidTimeUpdated += HandleRaidChallengeTimeUpdated;

            _countDownTimer = new CountDownTimer(_game, _dateTimeService, default);
            _countDownTimer.Tick += UpdateTime;
            _countDownTimer.Expire += ExpireTimer;
            
            // The initial sync shows an already scheduled raid without waiting for the next update
            // event.
            HandleRaidChallengeTimeUpdated();
        }

        public void Disable()
        {
            // This is safe before any Enable: removing an unattached handler does nothing, and the
            // timer is null-checked.
            _challengeTimeService.NextRaidTimeUpdated -= HandleRaidChallengeTimeUpdated;

            if (_countDownTimer != null)
            {
                _countDownTimer.Tick -= UpdateTime;
                _countDownTimer.Expire -= ExpireTimer;
                _countDownTimer.Stop();
                _countDownTimer.Dispose();
            }
        }
        
        private void HandleRaidChallengeTimeUpdated()
        {
            var timeTillNextRaid = _challengeTimeService.NextRaidDateTimeUtc - _dateTimeService.UtcNow();
            // A raid time in the past or unset (MinValue) shows no alert, and hides one already shown.
            if (timeTillNextRaid > TimeSpan.Zero)
            {
                StartRaidTimer(timeTillNextRaid);
            }
            else
            {
                _countDownTimer.Stop();
                View.HideAlertTimer();
            }
        }

        private void UpdateTime(TimeSpan timeTillNextRaid)
        {
            View.SetAlertTimerText(timeTillNextRaid);
        }

        private void ExpireTimer()
        {
            View.HideAlertTimer();
        }

        private void StartRaidTimer(TimeSpan timeTillNextRaid)
        {
            View.ShowAlertTimer();
            _countDownTimer.Reset(_challengeTimeService.NextRaidDateTimeUtc);
            _countDownTimer.Start();
            // The text is set right away so the alert does not sit blank until the first tick.
            UpdateTime(timeTillNextRaid);
        }

        protected override void OnViewDispose()
        {
            Disable();
            
            base.OnViewDispose();
        }
    }
}
