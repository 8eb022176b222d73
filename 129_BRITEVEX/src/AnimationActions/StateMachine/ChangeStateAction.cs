/*
 * Sends a state-change event carrying the target state name to a state machine fetched lazily
 * through a delegate. The change is attempted on the first Update, which then reports finished; if
 * Update never ran and the on-end flag is set, End attempts it instead. The event goes out only
 * when the machine exists and has a state with that id; otherwise an error is logged and the
 * attempt still counts as made.
 */
using System;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Fsm;
using XLog;

namespace BRITEVEX.AnimationActions.StateMachine
{
    public class ChangeStateAction : AbstractIntervalAction
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ChangeStateAction");

        private readonly string _stateName;
        /// <summary>
        /// Invoked when the change is attempted, not at construction, so the machine may be created
        /// after this action; End clears it, so an instance cannot run again after End.
        /// </summary>
        private Func<BaseState> _stateMachineSource;

        private readonly bool _changeStateOnEnd;
        /// <summary>
        /// Marks that a change was attempted, successful or not; reset in Begin and checked by End
        /// to avoid a second send.
        /// </summary>
        private bool _isStateChanged;

        /// <summary>
        /// shouldWait (125's callers: false), turbo (480: false), isRecursive (520: false) and isCurrentState (424: false) are
        /// the forms the machines call. The event is sent without waiting for the state, to this machine only, at the one speed
        /// this action has, whatever the flags say: they are stored only (nothing reads them).
        /// </summary>
        public ChangeStateAction(string stateName, Func<BaseState> stateMachineSource, bool changeStateOnEnd = false, bool shouldWait = false, bool turbo = false, bool isRecursive = false, bool isCurrentState = false)
        {
            if (string.IsNullOrEmpty(stateName))
            {
                throw new ArgumentException("ChangeStateAction - StateName is Null Or Empty.");
            }

            if (stateMachineSource == null)
            {
                throw new ArgumentException("ChangeStateAction - StateMachineSourceFunc is null.");
            }

            _stateName = stateName;
            _stateMachineSource = stateMachineSource;
            _changeStateOnEnd = changeStateOnEnd;
            ShouldWait = shouldWait;
            Turbo = turbo;
            IsRecursive = isRecursive;
            IsCurrentState = isCurrentState;
        }

        public bool IsCurrentState { get; }

        public bool ShouldWait { get; }

        public bool Turbo { get; }

        public bool IsRecursive { get; }

        public override void Begin()
        {
            base.Begin();
            _isStateChanged = false;
        }

        public override void End()
        {
            if (!_isStateChanged && _changeStateOnEnd)
            {
                ChangeState();
            }
            base.End();
            _stateMachineSource = null;
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            ChangeState();
            return _isStateChanged;
        }

        private void ChangeState()
        {
            var stateMachine = _stateMachineSource();
            if (CheckIfStateMachineNull(stateMachine))
            {
                // The found state serves only as a guard; the event itself carries the name, not
                // the state object.
                var state = stateMachine.FindStateById(_stateName);
                if (CheckIfStateNull(state))
                {
                    stateMachine.SendEvent(new ParamEvent<string>(_stateName));
                }
            }

            // Set even when the machine or state was missing, so Update still reports finished and
            // the action does not stall on a state that does not exist.
            _isStateChanged = true;
        }

        /// <summary>
        /// Returns true when the machine is present, and false after logging an error.
        /// </summary>
        private bool CheckIfStateMachineNull(BaseState stateMachine)
        {
            if (stateMachine == null)
            {
                Log.Error(SF.Common.Logging.LogCategory.Machine, $"Skip action. StateMachine is null. ChangeStateOnEnd = {_changeStateOnEnd}");
                return false;
            }
            return true;
        }

        private bool CheckIfStateNull(AbstractState state)
        {
            if (state == null)
            {
                Log.Error(SF.Common.Logging.LogCategory.Machine, $"Skip action. State '{_stateName}' is null. ChangeStateOnEnd = {_changeStateOnEnd}");
                return false;
            }
            return true;
        }
    }
}
