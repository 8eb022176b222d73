/*
 * Drives the bar's countdown text. SetData hides the view for an invalid model and restarts the
 * countdown toward the model's expiration. Each tick formats the remaining time into the view's
 * template text, and expiry shows zero time. Timer handlers are attached in the constructor; when
 * the view is disposed they are detached and the timer is disposed.
 */
using System;
using EventBus.Events;
using Monosyne;
using Monosyne.Dev;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.Timer
{
    public class DashesBarTimerPresenter : PresenterBase<IDashesBarTimerView>
    {
        private readonly ICountDownTimer _countDown;
        private DashPointsStateModel _dashesBarModel;
        
        private const string ZeroTime = "00:00";
        
        public DashesBarTimerPresenter(PresenterParameters parameters,
            ICountDownTimer countDown) : base(parameters)
        {
            _countDown = countDown;
            _countDown.Tick += OnTimerTick;
            _countDown.Expire += OnTimerExpired;
        }

        public void SetData(DashPointsStateModel dashesBarModel)
        {
            _dashesBarModel = dashesBarModel;
            ViewContainer.Hidden = dashesBarModel.IsNotValid;
            // Restarting on every SetData lets a new expiration replace the running countdown.
            _countDown.ResetAndStart(_dashesBarModel.Expiration);
        }

        private void OnTimerExpired()
        {
            Log.Info("OnTimerExpired");
            View.TimerTextNode.TextRenderer.Text = ZeroTime;
        }

        private void OnTimerTick(TimeSpan timeSpan)
        {
            // The day and day-hour wording is read from the view's text nodes, so it follows the
            // scene's text rather than code.
            var timeSuffix = TimeFormatter.FormatTimeToEndShortened(
                timeSpan.Ticks,
                View.TimerTextDays,
                View.TimerTextDaysHours,
                "hh\\:mm\\:ss"
            );
            
            View.TimerTextNode.TextRenderer.Text = string.Format(View.TimerText, timeSuffix);
        }
        
        protected override void OnViewDispose()
        {
            _countDown.Tick -= OnTimerTick;
            _countDown.Expire -= OnTimerExpired;
            // The presenter owns the injected timer, so it disposes the timer here along with the
            // view.
            _countDown.Dispose();
            base.OnViewDispose();
        }
    }
}
