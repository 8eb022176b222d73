/*
 * A response transition out of Idle that fires only when no respin has passed yet and the next
 * spin will be a respin.
 */
using Monosyne.Fsm;
using Monosyne.Fsm.Utils;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game502.Slot.GameStateMachine
{
    public class SweetToothIdleToBeginRespins<TResponse> : ResponseTransition<TResponse>
        where TResponse : SpinResponseEx
    {
        public SweetToothIdleToBeginRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return re.Response.Respin.RespinPassed == 0 && re.Response.Respin.NextSpinWillBeRespin;
        }
    }
}
