/*
 * Drives a countdown display for a single timer. On initialization it starts the shared
 * CountDownTimer to expire Duration milliseconds from now and shows the full duration at once. It
 * then rewrites the view text through the formatter on each Tick. Expiry stops the timer and
 * completes the presenter, and disposal stops the timer and drops both handlers. Handlers are
 * attached only after the timer is started, so the first text comes from the direct UpdateView
 * call.
 */
using System;
using System.Threading.Tasks;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Service;
using BRITEVEX.SlotoCardsV2.Album.Settings;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presenter
{
    internal class TimerPresenter : PresenterBase
    {
        private readonly CountDownTimer _timer;
        private readonly TimerData _data;
        private readonly ITimeFormatter _timeFormatter;
        private readonly ITimerView _timerView;

        public TimerPresenter(
            CountDownTimer timer,
            TimerData timerData,
            ITimeFormatter timeFormatter,
            ITimerView view
        )
        {
            _timer = timer;
            _data = timerData;
            _timeFormatter = timeFormatter;
            _timerView = view;
        }

        protected override Task OnInitialize()
        {
            SetupTimer();
            Subscribe();
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _timer.Stop();
            Unsubscribe();
        }

        private void SetupTimer()
        {
            // Expiry is measured in UTC. For example, a Duration of 5000 gives an expire time five
            // seconds after now.
            DateTime expireTime = DateTime.UtcNow + TimeSpan.FromMilliseconds(_data.Duration);
            _timer.ResetAndStart(expireTime);
            // The initial value is converted to ticks, the same unit the Tick handler passes as
            // timeSpan.Ticks, so FormatTime always receives ticks.
            UpdateView(TimeSpan.FromMilliseconds(_data.Duration).Ticks);
        }

        private void Subscribe()
        {
            _timer.Tick += OnTimerUpdated;
            _timer.Expire += OnTimerExpired;
        }
        
        private void Unsubscribe()
        {
            _timer.Tick -= OnTimerUpdated;
            _timer.Expire -= OnTimerExpired;
        }

        private void OnTimerUpdated(TimeSpan timeSpan)
        {
            UpdateView(timeSpan.Ticks);
        }

        private void OnTimerExpired()
        {
            _timer.Stop();
            Complete();
        }

        private void UpdateView(long time)
        {
            _timerView.SetTimer(_timeFormatter.FormatTime(time));
        }
    }
}
