/*
 * Builds a wait that ends on whichever comes first, a button release or a one-shot timeout. Build
 * starts the timer and subscribes to both events, and each handler marks the wait skipped. The
 * timer is created once in the constructor and started on each Build. End stops it and detaches
 * both handlers.
 */
using Monosyne;
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine.BaseGame;

namespace BRITEVEX.AnimationActions
{
    public class WaitForButtonClickedWithTimerAction : BaseAction
    {
        private readonly WidgetNode _buttonNode;
        private WaitAction _waitAction;
        private GameTimer _timer;

        public WaitForButtonClickedWithTimerAction(WidgetNode buttonNode, int timeoutInMs)
        {
            _buttonNode = buttonNode;
            _timer = new GameTimer(timeoutInMs, GameTimer.TimerMode.OneShot);
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction Build()
        {
            _waitAction = new WaitAction();
            _timer.Start();
            _timer.Elapsed += TimerElapsed;
            _buttonNode.TouchEvent += ButtonNodeOnTouchEvent;
            return _waitAction;
        }

        private void TimerElapsed()
        {
            _timer.Elapsed -= TimerElapsed;
            _waitAction.Skip = true;
            // A timeout also detaches the touch handler, so a later release does nothing further.
            _buttonNode.TouchEvent -= ButtonNodeOnTouchEvent;
        }

        private void ButtonNodeOnTouchEvent(WidgetNode widgetNode, AbstractTouchEvent abstractTouchEvent)
        {
            if (abstractTouchEvent is UpEvent)
            {
                _waitAction.Skip = true;
                // A release leaves the timer running until End stops it.
                _buttonNode.TouchEvent -= ButtonNodeOnTouchEvent;
            }
        }

        public override void End()
        {
            _buttonNode.TouchEvent -= ButtonNodeOnTouchEvent;
            _timer.Stop();
            _timer.Elapsed -= TimerElapsed;
            base.End();
        }
    }
}
