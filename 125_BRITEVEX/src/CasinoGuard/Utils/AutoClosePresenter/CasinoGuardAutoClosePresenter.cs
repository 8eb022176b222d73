/*
 * Closes a popup after a fixed number of seconds by running a CountDownTimer and calling
 * View.AutoClosePopup when it expires. The timer starts in the constructor when IsAutoStarted is
 * set, and otherwise when the view raises StartAutoCloseTimer. View disposal detaches and disposes
 * the timer.
 */
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Utils.AutoClosePresenter
{
    public class CasinoGuardAutoClosePresenter : PresenterBase<ICasinoGuardAutoCloseablePopup>
    {
        private readonly int _duration;
        private readonly CountDownTimer _autoCloseTimer;

        public CasinoGuardAutoClosePresenter(
            PresenterParameters parameters,
            IDateTimeService dateTimeService,
            CasinoGuardAutoCloseParameters autoCloseParameters
        ) : base(parameters)
        {
            _duration = autoCloseParameters.AutoClosePeriodSec;
            _autoCloseTimer = new CountDownTimer(
                View.GameContainer,
                dateTimeService,
                default,
                CountDownMode.SamplePeriod
            );
            _autoCloseTimer.Expire += OnAutoCloseTimerExpire;

            // In the non-automatic case, each StartAutoCloseTimer raise restarts the countdown
            // from the full period.
            if (autoCloseParameters.IsAutoStarted)
            {
                StartAutoCloseTimer();
            }
            else
            {
                View.StartAutoCloseTimer += OnStartAutoCloseTimer;
            }
        }

        public void StopTimer()
        {
            // Stops without detaching, so a later start event can run the countdown again.
            _autoCloseTimer.Stop();
        }

        protected override void OnViewDispose()
        {
            _autoCloseTimer.Expire -= OnAutoCloseTimerExpire;
            _autoCloseTimer.Dispose();
            
            View.StartAutoCloseTimer -= OnStartAutoCloseTimer;
            
            base.OnViewDispose();
        }

        private void OnStartAutoCloseTimer()
        {
            StartAutoCloseTimer();
        }

        private void StartAutoCloseTimer()
        {
            // The period is stored in seconds and the timer takes milliseconds, so 5 becomes 5000.
            _autoCloseTimer.ResetWithDuration(_duration * 1000);
            _autoCloseTimer.Start();
        }

        private void OnAutoCloseTimerExpire()
        {
            View.AutoClosePopup();
        }
    }
}
