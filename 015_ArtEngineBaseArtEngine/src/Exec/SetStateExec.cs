/*
 * Builds an interval action that switches a control node's state machine to a named state, or
 * waits for the node to reach that state. CreateAction returns an empty action when the condition
 * fails, when the node can't be found or when the state id is unknown. The last two cases are also
 * sent to the crash log. In wait mode the returned WaitStateAction is ended early if the
 * animation's cancellation context fires.
 */
using System;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Exceptions;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.StateMachine;
using System.Threading.Tasks;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class SetStateExec : BaseActionExec
    {
        private readonly string _resId;
        private readonly string _state;
        private readonly bool _isWait;
        private readonly string _condition;
        private readonly bool _isDebug;

        public SetStateExec(string condition, string resId, string state, bool isWait,
            ExecInitContext initContext, bool isDebug = false) : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _state = state;
            _isWait = isWait;
            _isDebug = isDebug;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                return new EmptyIntervalAction();
            }

            var res = await GetResource<ControlNode>(_resId, context.Message);
            if (res == null)
            {
                Sender.SendCrashLog(ToString(), new NodeNotFoundException("Resource " + _resId + " is not found!"));

                return new EmptyIntervalAction();
            }

            // The state id is computed from _state with GetCalcTextMath against the message before
            // the lookup.
            var state = GetCalcTextMath(_state, context.Message);
            var stateEntity = res.StateMachine.FindStateById(state);
            if (stateEntity == null)
            {
                Sender.SendCrashLog(ToString(),
                    new StateNotFoundException("State " + state + " is not found in node " + _resId + "!"));
                return new EmptyIntervalAction();
            }

            if (_isWait)
            {
                var waitAction = new WaitStateAction(state, new StateMachineSource(() => res.StateMachine));

                // When the wait action reports Done, onDone removes both handlers, so a later
                // cancellation no longer reaches that action.
                Action onCancelled = () => waitAction.End();
                Action onDone = null;
                // onDone is first declared as null so the lambda can refer to itself when it
                // unsubscribes.
                onDone = () =>
                {
                    waitAction.Done -= onDone;
                    context.CancellationContext.Cancelled -= onCancelled;
                };
                waitAction.Done += onDone;
                context.CancellationContext.Cancelled += onCancelled;

                return waitAction;
            }

            // The state machine is passed as a getter, so the action reads res.StateMachine when
            // it calls it rather than a value captured here.
            return new ChangeStateAction(state, () => res.StateMachine, false);
        }

        public override string ToString()
        {
            return base.ToString() +
                   $"\nSetStateExec resId:{_resId} state:{_state} cond:{_condition} isWait:{_isWait} ";
        }
    }
}
