/*
 * Drives the progress bar of one achievement plate on the panel. Callers raise the stored value
 * with UpdateProgress and then await AnimateProgress, which runs the animator toward the new value
 * and finishes only after any completion effect. The animator calls back into InvalidateProgress
 * on each step, and into OnProgressStarted and OnProgressEnded around a run. Those two callbacks
 * create and complete the task source whose task AnimateProgress hands out.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Monosyne.Ext.Utils;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.View.Machine;

namespace BRITEVEX.Adventures.Controller.Machines.Controller
{
    internal sealed class AchievementProgressInfo : IDisposable
    {
        public readonly int PlateIndex;
        private const float AnimationTime = 2000;

        private readonly AdventuresProgressPanel _panel;
        private readonly ProgressAnimator _animator;
        private readonly AchievementModel _achievement;

        private TaskCompletionSource<object> _animationTcs;
        /// <summary>
        /// Starts true so the first AnimateProgress call animates to the initial value even without
        /// any update.
        /// </summary>
        private bool _needAnimation = true;

        public AchievementProgressInfo(AdventuresProgressPanel panel, int plateIndex, AchievementModel achievement)
        {
            PlateIndex = plateIndex;
            _achievement = achievement;
            _panel = panel;
            _animator = new ProgressAnimator(_panel.FramePulse, 0, InvalidateProgress, OnProgressStarted, OnProgressEnded);
        }

        public void UpdateProgress(double newValue)
        {
            // Values at or below the current one are ignored, so the bar never moves back and a
            // repeated value does not queue another animation.
            if (newValue > _achievement.CurrentValue)
            {
                _achievement.CurrentValue = newValue;
                _needAnimation = true;
            }
        }

        public void SetPowerUpState(bool isOn)
        {
            // The power-up highlight is only changed while the target is not yet reached.
            if (_achievement.CurrentValue < _achievement.TargetValue)
                _panel.SetPowerUpOnProgress(PlateIndex, isOn);
        }

        public Task AnimateProgress()
        {
            Task task = TaskUtils.CompletedTask;
            if (_needAnimation)
            {
                _animator.Animate(_achievement.CurrentValue, AnimationTime);
                _needAnimation = false;
                // The returned task comes from the source that OnProgressStarted creates and
                // OnProgressEnded completes; with nothing new to show, a finished task is returned
                // instead.
                task = _animationTcs.Task;
            }


            return task;
        }

        public Task AnimateToCompletion()
        {
            // When the value already equals the target and has been animated, UpdateProgress
            // changes nothing and a finished task is returned.
            UpdateProgress(_achievement.TargetValue);
            return AnimateProgress();
        }

        private void InvalidateProgress(double currentValue)
        {
            // Fraction of the target passed to the panel, e.g. a current value of 50 with a target
            // of 200 gives 0.25.
            double progress = currentValue / _achievement.TargetValue;
            _panel.SetAchievementValue(PlateIndex, GetAchievementValue(currentValue, _achievement.TargetValue),
                progress);
        }

        private void OnProgressStarted()
        {
            _animationTcs = new TaskCompletionSource<object>();
            _panel.StartProgress(PlateIndex);
        }

        private async void OnProgressEnded()
        {
            _panel.EndProgress(PlateIndex);
            if (_achievement.CurrentValue >= _achievement.TargetValue)
                await _panel.CompleteAchievement(PlateIndex);

            // Set only after the completion effect has been awaited, so callers of AnimateProgress
            // wait for that effect too.
            _animationTcs.TrySetResult(Unit.Nothing);
        }

        private static string GetAchievementValue(double curValue, double targetValue)
        {
            double value = Math.Min(curValue, targetValue);
            // Targets of 100 or more show a floored percentage, e.g. 100 of 250 gives "40%".
            // Smaller targets show a count capped at the target, e.g. 12 of 10 gives "10/10".
            return targetValue >= 100
                ? Math.Floor(value / targetValue * 100).ToString("F0", CultureInfo.InvariantCulture) + "%"
                : value.ToString("F0", CultureInfo.InvariantCulture) + '/' +
                  targetValue.ToString("F0", CultureInfo.InvariantCulture);
        }

        public bool IsTargetAchieved()
        {
            return _achievement.CurrentValue >= _achievement.TargetValue;
        }

        public void Dispose()
        {
            _animator.Dispose();
        }
    }
}
