/*
 * Waits on the machine's first active state. Begin reads that state once, and if its id matches
 * the given name the action is finished at once. Otherwise the first Update records it, and the
 * action finishes when the state's enter action is done or has run for its full duration. Later
 * state changes do not alter which state is watched.
 */
using System;
using System.Linq;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;

namespace BRITEVEX.AnimationActions.StateMachine
{
    public class WaitActiveStateAction : AbstractIntervalAction
    {
        /// <summary>
        /// None until Begin, WaitingForStateMachine after Begin, Started once Update has picked the
        /// state to watch, Finished on a match, when the enter action ends, or after End.
        /// </summary>
        protected enum ActionState
        {
            None,
            WaitingForStateMachine,
            Started,
            Finished
        }

        private readonly string _stateName;
        private readonly StateMachineSource _stateMachineSource;
        private readonly bool _checkOnContains;

        private AbstractState _activeState;
        private AbstractState _stateToWait;
        private ActionState _actionState = ActionState.None;


        public WaitActiveStateAction(string stateName, StateMachineSource source, bool checkOnContains = true)
        {
            _stateName = stateName;
            _stateMachineSource = source;
            _actionState = ActionState.None;
            _checkOnContains = checkOnContains;
        }

        public override void Begin()
        {
            base.Begin();
            _actionState = ActionState.WaitingForStateMachine;

            var stateMachine = _stateMachineSource();
            if (stateMachine == null)
            {
                throw new InvalidOperationException("WaitStateAction.Begin() - there's no state machine!");
            }

            // First throws if the machine has no active states.
            _activeState = stateMachine.GetActiveStates().First();

            // Example: with the name "Spin" and the active id "FreeSpin", the default contains
            // check (ordinal, case-sensitive) matches and finishes; exact comparison does not, and
            // the action waits.
            if (_checkOnContains ? _activeState.Id.Contains(_stateName) : (_activeState.Id == _stateName))
            {
                _actionState = ActionState.Finished;
            }
        }

        public override void End()
        {
            base.End();
            if (_stateToWait != null)
            {
                // The watched state's enter action is ended along with this action, then the
                // reference is dropped.
                _stateToWait.EnterAction.End();
                _stateToWait = null;
            }
            _actionState = ActionState.Finished;
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            if (ActionState.WaitingForStateMachine == _actionState)
            {
                _stateToWait = _activeState;

                if(_stateToWait.EnterAction == null)
                    throw new ArgumentException("WaitStateAction.EnterAction - there's null");

                _actionState = ActionState.Started;
            }

            return _actionState == ActionState.Finished || IsStateFinished();
        }

        private bool IsStateFinished()
        {
            if (_stateToWait != null)
            {
                // The elapsed-time test also ends the wait when the enter action has used its
                // duration but has not yet reported done.
                bool isFinished = _stateToWait.EnterAction.IsDone
                    || _stateToWait.EnterAction.ElapsedTime >= _stateToWait.EnterAction.DurationInMilliseconds;

                if (isFinished)
                {
                    _actionState = ActionState.Finished;
                }
            }

            return ActionState.Finished == _actionState;
        }
    }
}
