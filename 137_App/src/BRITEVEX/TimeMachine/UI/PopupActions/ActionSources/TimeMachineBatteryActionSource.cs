/*
 * Drives the battery widgets for the popup's animation controller. SetCharge places the bar
 * without animation. GetChargeAnimation returns an action that moves the bar from its current
 * value to the new charge, then sparks the bar's end. GetResetAnimation shows the win animation,
 * drains the bar to zero, then hides the end and the win. The returned actions do nothing until a
 * player plays them.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.TimeMachine.UI.PopupActions.ActionSources
{
    /// <summary>
    /// The battery: its bar shows the charge out of the battery's size, the bar's end sparks when it charges, and the
    /// saved win is shown on it ("win", or "no_win" when none is saved). A time travel empties it.
    /// </summary>
    public class TimeMachineBatteryActionSource
    {
        private const float ChargeDurationMs = 500f;

        private readonly ProgressBarNode _progressBar;
        private readonly ControlNode _barEnd;
        private readonly MultilineBitmapTextNode _winText;
        private readonly ControlNode _win;
        private readonly ControlNode _winAnimation;

        public TimeMachineBatteryActionSource(ProgressBarNode progressBar, ControlNode barEnd, MultilineBitmapTextNode winText, ControlNode win, ControlNode winAnimation)
        {
            _progressBar = progressBar;
            _barEnd = barEnd;
            _winText = winText;
            _win = win;
            _winAnimation = winAnimation;
        }

        public void SetCharge(int progress, int size)
        {
            // Sets the range 0 to size and the value in one step, with no animation. The
            // controller uses this for the charge before the last gain.
            _progressBar.Numeric.SetValues(0, progress, size);
        }

        public AbstractIntervalAction GetChargeAnimation(int progress, int size)
        {
            // The maximum is set before the action is built. The start value is read now, so both
            // it and the target are measured against the new size.
            _progressBar.Numeric.Max = size;
            return new SequenceInterval(
                _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, progress, ChargeDurationMs),
                new FuncIntervalAction(() => _barEnd.PostStateMachineEvent("anim")));
        }

        public void ShowSavedWin(double savedWinAmount)
        {
            _winText.ChangeText(savedWinAmount.ToCommaSeparatedString());
            // The check uses Epsilon rather than zero, so only a positive amount shows "win"; zero
            // shows "no_win".
            _win.PostStateMachineEvent(savedWinAmount > double.Epsilon ? "win" : "no_win");
        }

        public AbstractIntervalAction GetResetAnimation()
        {
            return new SequenceInterval(
                new FuncIntervalAction(() => _winAnimation.PostStateMachineEvent("show")),
                _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, 0, ChargeDurationMs),
                new FuncIntervalAction(() =>
                {
                    _barEnd.PostStateMachineEvent("hide");
                    _win.PostStateMachineEvent("no_win");
                }));
        }
    }
}
