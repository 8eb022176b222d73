/*
 * Shows the time left until a fixed UTC end time on a timer view and refreshes it from a repeating
 * GameTimer driven by the game's frame pulse.
 */
using System;
using Monosyne;
using BRITEVEX.Presenters.Presenter;
using SF.Common.Time;
using XLog;

namespace BRITEVEX.CasinoGuard.Utils.CountdownPresenter
{
    public class CasinoGuardTimerPresenter : PresenterBase<ICasinoGuardTimerView>
    {
        private readonly IDateTimeService _dateTimeService;

        private readonly GameTimer _countDownTimer;
        private readonly DateTime _timerTo;
        
        public CasinoGuardTimerPresenter(PresenterParameters parameters, CasinoGuardTimerPresenterParams timerTo, Game game, IDateTimeService dateTimeService)
            : base(parameters)
        {
            _timerTo = timerTo.TimerEndTime;
            _dateTimeService = dateTimeService;
            _countDownTimer = new GameTimer(1 * 1000f, game.FramePulse, GameTimer.TimerMode.Infinity);
            _countDownTimer.Elapsed += UpdateTime;
            _countDownTimer.Start();
            // Called once directly so the view shows a value before the first timer tick.
            UpdateTime();
        }

        private void UpdateTime()
        {
            TimeSpan timeLeft = _timerTo - _dateTimeService.UtcNow();
            // An end time already in the past is clamped to zero, so the view never receives a
            // negative span.
            timeLeft = timeLeft > System.TimeSpan.Zero ? timeLeft : System.TimeSpan.Zero;
            
            View.SetTimerText(timeLeft);
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            // The timer is stopped and unhooked when the view is disposed, so ticks stop reaching
            // the disposed view.
            _countDownTimer.Stop();
            _countDownTimer.Elapsed -= UpdateTime;
        }
    }
}
