/*
 * Calls a predicate on each update until it returns true, and the action completes at that point.
 * If the action is ended before the predicate has returned true, End calls it once more with the
 * elapsed time and zero, then marks it finished.
 */
namespace BRITEVEX.AnimationActions
{
    #region using

    using System;

    using Monosyne.Actions.Interval;

    #endregion

    /// <summary>
    /// Conditional function action
    /// </summary>
    public class ConditionalFuncAction : AbstractIntervalAction
    {
        #region Fields

        /// <summary>
        /// The function.
        /// </summary>
        private readonly Func<float, float, bool> _func;

        private bool _finished;

        #endregion

        #region Constructors

        /// <summary>
        /// The instance constructor.
        /// </summary>
        /// <param name="func">The function.</param>
        public ConditionalFuncAction(Func<float, float, bool> func)
        {
            _func = func;
            // With a zero duration, only the predicate's result decides when Update reports
            // completion.
            DurationInMilliseconds = 0;
        }

        #endregion

        #region Protected methods

        /// <inheritdoc/>
        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            if (!_finished)
            {
                // After the predicate returns true, it is not called again until the next Begin.
                _finished = _func.Invoke(elapsedtime, lastupdatetime);
            }
            return _finished;
        }

        #endregion

        public override void Begin()
        {
            base.Begin();
            // The flag is reset after base.Begin so that a reused action calls the predicate
            // again.
            _finished = false;
        }

        public override void End()
        {
            base.End();
            if (!_finished)
            {
                // This final call happens only when End arrives before the predicate returned
                // true, and its result is ignored.
                _func.Invoke(ElapsedTime, 0);
                _finished = true;
            }
        }
    }
}
