/*
 * Shows a countdown to a banner's expiration date in the view's timer container. The text is
 * rewritten each time a GameTimer elapses, and the container is hidden once the date has passed or
 * the stop token is cancelled.
 */
using System;
using System.Threading;
using Monosyne;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Banners.View.Presenter
{
    public class BannerExpirationTimerPresenter : PresenterBase<IBannerExpirationTimerView>, IBannerExpirationTimerPresenter
    {
        private const int RefreshIntervalMs = 1000;
		
        private readonly CancellationToken _stopToken;
        private readonly IDateTimeService _dateTimeService;
        private readonly GameTimer _expirationTimer;
		
        private DateTime _expirationDate;
		
        public BannerExpirationTimerPresenter(PresenterParameters parameters, CancellationToken stopToken, IDateTimeService dateTimeService)
            : base(parameters)
        {
            _stopToken = stopToken;
            _dateTimeService = dateTimeService;
            _expirationTimer = new GameTimer(0f, RefreshIntervalMs);
            // The view starts hidden and the timer stopped until ShowTimer is called.
            HideTimer();
        }
		
        public void ShowTimer(DateTime expirationDate)
        {
            _expirationDate = expirationDate;
            // The text is written at once so it does not wait for the first tick. StopTimer
            // unsubscribes before StartTimer subscribes, which keeps a repeated ShowTimer from
            // attaching UpdateTimerText twice.
            UpdateTimerText();
            StopTimer();
            StartTimer();
            View.Show();
        }

        private void StartTimer()
        {
            _expirationTimer.Elapsed += UpdateTimerText;
            _expirationTimer.Start();
        }
		
        private void StopTimer()
        {
            _expirationTimer.Elapsed -= UpdateTimerText;
            _expirationTimer.Stop();
        }
		
        public void HideTimer()
        {
            StopTimer();
            View.Hide();
        }

        /// <summary>
        /// The text is not written after HideTimer, so an expired timer never shows a negative span.
        /// </summary>
        private void UpdateTimerText()
        {
            // For example, an expiry of 12:00:00 UTC with now at 11:58:30 gives a 90 s span,
            // formatted from its ticks with the view's plural resolver. An expiry of 11:59:00 at
            // 12:00:00 gives -60 s and hides the timer.
            var timespan = _expirationDate - _dateTimeService.UtcNow();
            if (timespan.TotalSeconds < 0 || _stopToken.IsCancellationRequested)
            {
                HideTimer();
                return;
            }
            var textValue = TimeFormatter.FormatTimeToEnd(timespan.Ticks, View.TimerTextResolver);
            View.UpdateText(textValue);
        }
		
        protected override void OnViewDispose()
        {
            _expirationTimer.Elapsed -= UpdateTimerText;
            _expirationTimer.Stop();
            base.OnViewDispose();
        }
    }
}
