/*
 * Counts a number from a start value to an end value over a duration, writing each intermediate
 * value as formatted text. Subclasses supply the frame pulse that drives the count and the way
 * text is applied, and the formatter turns each number into the string. The counting animator is
 * created on the first Update, not in Begin. The action either waits for the animator to end or
 * finishes at once and leaves it running.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.AnimationActions.Text
{
    public abstract class AnimateTextProgressActionBase : AbstractIntervalAction
    {
        private readonly double _fromValue;
        private readonly double _toValue;
        private readonly float _duration;
        private readonly bool _waitForProgressFinished;
        /// <summary>
        /// Falls back to SimpleRangeFormatContainer when no formatter is given.
        /// </summary>
        private readonly IValueFormatter _customRangeFormatContainer;
        private Monosyne.Ext.Utils.ProgressAnimator _progressAnimator;
        private AnimationActionState _state;
        private readonly bool _isAlwaysAnim;
        private readonly bool _updateOnEnd;

        protected AnimateTextProgressActionBase(double fromValue, double toValue, float duration, IValueFormatter valueFormatter = null, bool waitForProgressFinished = true, bool isAlwaysAnim = false, bool updateOnEnd = true)
        {
            _fromValue = fromValue;
            _toValue = toValue;
            _duration = duration;
            _customRangeFormatContainer = valueFormatter ?? new SimpleRangeFormatContainer();
            _waitForProgressFinished = waitForProgressFinished;
            _isAlwaysAnim = isAlwaysAnim;
            _updateOnEnd = updateOnEnd;
        }

        protected abstract IFramePulse GetFramePulse();

        protected abstract void ChangeText(string stringValue);

        public override void Begin()
        {
            base.Begin();
            // Resetting to None makes the next Update build a fresh animator, so a restarted
            // action counts again from the start value.
            _state = AnimationActionState.None;
        }

        public override void End()
        {
            // Only the waiting mode stops the animator and writes the end value; in the other mode
            // End leaves the animator counting and updating the text by itself.
            if (_waitForProgressFinished)
            {
                StopAnimator();
                if (_updateOnEnd)
                {
                    UpdateValue(_toValue);
                }
            }
            base.End();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            if (_state == AnimationActionState.None)
            {
                _state = AnimationActionState.Started;
                _progressAnimator = new Monosyne.Ext.Utils.ProgressAnimator(GetFramePulse(), _fromValue, ValueChangedAction, null, OnAnimatorEnd, _isAlwaysAnim);
                _progressAnimator.Animate(_toValue, _duration);
            }

            if (!_waitForProgressFinished)
            {
                // When not waiting, the action ends in the same frame that started the count.
                _state = AnimationActionState.Finished;
            }

            // In waiting mode this turns true once OnAnimatorEnd has disposed the animator and set
            // Disposed.
            return _state == AnimationActionState.Finished || _state == AnimationActionState.Disposed;
        }

        protected virtual void UpdateValue(double value)
        {
            var stringValue = _customRangeFormatContainer.Format(value);
            ChangeText(stringValue);
        }

        private void StopAnimator()
        {
            _progressAnimator.DisposeIfNotNull();
            _progressAnimator = null;
            _state = AnimationActionState.Disposed;
        }

        private void OnAnimatorEnd()
        {
            StopAnimator();
        }

        private void ValueChangedAction(double value)
        {
            UpdateValue(value);
        }
    }
}
