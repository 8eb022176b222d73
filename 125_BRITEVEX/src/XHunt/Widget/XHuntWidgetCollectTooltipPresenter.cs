/*
 * Keeps the reward indication lit for as long as the presenter lives by rearming a one-minute
 * countdown each time it expires. Initialization starts the timer before subscribing to Expire,
 * and disposal stops the timer and unsubscribes. Each expiry runs SetupTimer again, which aims the
 * timer at now plus one minute and sets the view's indication active once more.
 */
using System;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.Viper;
using BRITEVEX.XHunt.Widget.View;

namespace BRITEVEX.XHunt.Widget
{
    public class XHuntWidgetCollectTooltipPresenter : PresenterBase
    {
        /// <summary>
        /// Ticks per minute divided by ticks per millisecond: 600,000,000 / 10,000 = 60,000 ms.
        /// </summary>
        private const int UpdateDurationMs = (int)(TimeSpan.TicksPerMinute / TimeSpan.TicksPerMillisecond);

        private readonly IXHuntWidgetNotificationView _view;
        private readonly ICountDownTimer _timer;
        private readonly IDateTimeService _dateTimeService;

        public XHuntWidgetCollectTooltipPresenter(IXHuntWidgetNotificationView view, CountDownTimer timer, IDateTimeService dateTimeService)
        {
            _view = view;
            _timer = timer;
            _dateTimeService = dateTimeService;
        }

        protected override System.Threading.Tasks.Task OnInitialize()
        {
            SetupTimer();
            Subscribe();
            return CompletedTask;
        }

        protected override void OnDispose()
        {
            _timer.Stop();
            Unsubscribe();
        }

        private void SetupTimer()
        {
            var dateTimeNow = _dateTimeService.UtcNow() + TimeSpan.FromMilliseconds(UpdateDurationMs);
            _timer.ResetAndStart(dateTimeNow);
            _view.SetRewardIndicationActive(true);
        }

        private void Subscribe()
        {
            _timer.Expire += OnTimerExpired;
        }

        private void Unsubscribe()
        {
            _timer.Expire -= OnTimerExpired;
        }

        private void OnTimerExpired()
        {
            SetupTimer();
        }
    }
}
