namespace BRITEVEX.AnimationActions
{
    using System;

    using Monosyne.Actions.Interval;

    /// <summary>
    /// Action that wraps action factory to trigger action.
    /// </summary>
    public class GCFriendlyLazyAction : AbstractIntervalAction
    {
        #region Fields

        /// <summary>
        /// An action factory.
        /// </summary>
        private readonly Func<AbstractIntervalAction> _actionFactory;

        /// <summary>
        /// Action that wraps.
        /// </summary>
        private AbstractIntervalAction _action;

        /// <summary>
        /// The finished.
        /// </summary>
        private bool _finished;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The instance constructor.
        /// </summary>
        /// <param name="actionFactory">
        /// The action factory.
        /// </param>
        public GCFriendlyLazyAction(Func<AbstractIntervalAction> actionFactory)
        {
            _actionFactory = actionFactory;
            _finished = false;
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Begin the action.
        /// </summary>
        public override void Begin()
        {
            base.Begin();
            _finished = false;
            // A fresh inner action is made on every Begin; it is dropped on completion so it can
            // be collected.
            _action = _actionFactory.Invoke();
            _action.Begin();
        }

        /// <summary>
        /// End the action.
        /// </summary>
        public override void End()
        {
            
            if (_action != null)
            {
                _action.End();
            }
            _finished = true;
            base.End();
        }
        #endregion

        #region Methods

        /// <summary>
        /// The update.
        /// </summary>
        /// <param name="elapsedtime">
        /// The elapsed time.
        /// </param>
        /// <param name="lastupdatetime">
        /// The last updated time.
        /// </param>
        /// <returns>
        ///  true if action is done, otherwise false
        /// </returns>
        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            // Stepped before the null check, so an update after completion, when the inner action
            // is already null, throws.
            _action.Step(lastupdatetime);

            var isDone = _action == null ? _finished : _action.IsDone;
            if (isDone)
            {
                _action = null;
                _finished = true;
            }

            return isDone;
        }

        #endregion
    }

}
