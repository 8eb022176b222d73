/*
 * A response transition out of free spins that fires when free spins are beginning or remain, no
 * respin has passed yet, and the next spin will be a respin.
 */
using Monosyne.Fsm;
using Monosyne.Fsm.Utils;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game502.Slot.GameStateMachine
{
    public class SweetToothFreeSpinsToBeginRespins<TResponse> : ResponseTransition<TResponse>
        where TResponse : SpinResponseEx
    {
        public SweetToothFreeSpinsToBeginRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> responseEvent)
        {
            if (responseEvent.Response.FreeSpins.IsBegin || responseEvent.Response.FreeSpins.Count > 0)
            {
                // RespinPassed of 0 restricts the transition to the start of a respin series;
                // responses with respins already passed return false.
                if (responseEvent.Response.Respin.RespinPassed == 0)
                {
                    return responseEvent.Response.Respin.NextSpinWillBeRespin;
                }
            }

            return false;
        }
    }
}
