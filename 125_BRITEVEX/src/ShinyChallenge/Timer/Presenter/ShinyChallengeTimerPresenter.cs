/*
 * Drives a countdown on the challenge view. On initialize it hooks the timer's tick and expire
 * events. It then either completes at once, when parameters are missing or the expiration has
 * passed, or starts the timer toward the expiration and switches the view to its timer state. Each
 * tick writes the formatted remaining time to the view. Expiry completes the presenter only when
 * the skin asks for the button after expiry. Disposal puts the view back in its regular state and
 * unhooks both events.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.Skins;
using BRITEVEX.ShinyChallenge.Timer.View;
using BRITEVEX.Viper;

namespace BRITEVEX.ShinyChallenge.Timer.Presenter
{
    class ShinyChallengeTimerPresenter : PresenterBase
    {
        private readonly IShinyChallengeTimerView _timerView;
        private readonly CountDownTimer _countDownTimer;
        private readonly IDateTimeService _dateTimeService;
        private readonly Parameters _parameters;
        private readonly IShinyChallengeSkin _skin;

        public ShinyChallengeTimerPresenter(
            IShinyChallengeTimerView timerView,
            CountDownTimer countDownTimer,
            IDateTimeService dateTimeService,
            Parameters parameters,
            IShinyChallengeSkin skin)
        {
            _timerView = timerView;
            _countDownTimer = countDownTimer;
            _dateTimeService = dateTimeService;
            _parameters = parameters;
            _skin = skin;
        }

        protected override Task OnInitialize()
        {
            Subscribe();
            // Expiration is compared with UtcNow, so it is expected in UTC. An expiration equal to
            // now counts as passed: with both at 12:00:00, the presenter completes and the timer
            // never starts.
            if (_parameters == null || _parameters.Expiration <= _dateTimeService.UtcNow())
            {
                Complete();
                return TaskUtils.CompletedTask;
            }

            _countDownTimer.ResetAndStart(_parameters.Expiration);
            _timerView.SetTimerState();
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            _timerView.SetRegularState();
            Unsubscribe();
        }

        private void UpdateView(TimeSpan timeLeft)
        {
            var formattedTimeText = TimeFormatter.FormatTimeToEndFullHours(timeLeft.Ticks, "hh\\:mm\\:ss");
            _timerView.UpdateTimer(formattedTimeText);
        }

        private void OnCountDownTimerExpired()
        {
            // When the skin does not ask for the button, the presenter stays active after expiry
            // and the view stays in timer state until disposal.
            if (_skin.ShowButtonAfterTimerExpire)
            {
                Complete();
            }
        }

        private void OnCountDownTimerTick(TimeSpan timeLeft)
        {
            UpdateView(timeLeft);
        }

        private void Subscribe()
        {
            _countDownTimer.Tick += OnCountDownTimerTick;
            _countDownTimer.Expire += OnCountDownTimerExpired;
        }

        private void Unsubscribe()
        {
            _countDownTimer.Tick -= OnCountDownTimerTick;
            _countDownTimer.Expire -= OnCountDownTimerExpired;
        }

        /// <summary>
        /// Callers may leave this null, and OnInitialize treats that as an already expired timer.
        /// </summary>
        public class Parameters
        {
            public Parameters(DateTime expiration)
            {
                Expiration = expiration;
            }

            public DateTime Expiration { get; }
        }
    }
}
