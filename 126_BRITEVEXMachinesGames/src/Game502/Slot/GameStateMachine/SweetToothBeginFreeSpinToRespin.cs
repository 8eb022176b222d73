/*
 * A response transition out of the begin-free-spins state that fires only when the next spin will
 * be both the first free spin and a respin.
 */
using Monosyne.Fsm;
using Monosyne.Fsm.Utils;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game502.Slot.GameStateMachine
{
    public class SweetToothBeginFreeSpinToRespin<TResponse> : ResponseTransition<TResponse>
        where TResponse : SpinResponseEx
    {
        public SweetToothBeginFreeSpinToRespin(BaseState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> responseEvent)
        {
            return responseEvent.Response.Spin.NextSpinWillBeFirstFreeSpin && responseEvent.Response.Respin.NextSpinWillBeRespin;
        }
    }
}
