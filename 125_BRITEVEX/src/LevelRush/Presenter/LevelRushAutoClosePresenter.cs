/*
 * Closes a popup automatically a fixed time after it opens. The constructor builds a one-shot
 * timer from the configured seconds. The timer starts when the view raises PopupOpened, and when
 * it elapses the presenter asks the view to close. Disposing the view unhooks both handlers and
 * stops the timer.
 */
using Monosyne;
using BRITEVEX.LevelRush.Controller;
using BRITEVEX.LevelRush.Trigger;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.LevelRush.Presenter
{
    public class LevelRushAutoClosePresenter : PresenterBase<ILevelRushAutoClosable>
    {
        private readonly GameTimer _gameTimer;

        public LevelRushAutoClosePresenter(PresenterParameters parameters, LevelRushAutoCloseParams autoCloseParams)
            : base(parameters)
        {
            // Seconds times 1000 gives the timer's period; for example, 5 seconds becomes 5000.
            _gameTimer = new GameTimer(autoCloseParams.AutoCloseTimeoutSeconds * 1000, GameTimer.TimerMode.OneShot);
            // Stopped right away so that counting begins only when PopupOpened fires.
            _gameTimer.Stop();

            View.PopupOpened += StartTimer;
            _gameTimer.Elapsed += Close;
        }

        private void StartTimer()
        {
            _gameTimer.Start();
        }

        private void Close()
        {
            View.ClosePopup();
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();

            View.PopupOpened -= StartTimer;
            _gameTimer.Elapsed -= Close;
            _gameTimer.Stop();
        }
    }
}
