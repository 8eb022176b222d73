/*
 * A response-driven transition that fires only at the very start of a respin sequence: no respin
 * has been played yet, and the response marks the next spin as a respin. The state machine places
 * it on Idle with BeginRespins as its target.
 */
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game480.Slot.GameStateMachine
{
    public class CashSquadIdleToRespins<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponseEx
    {
        public CashSquadIdleToRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        /// <summary>
        /// Both conditions must hold. A response in the middle of a sequence (RespinPassed greater
        /// than 0) does not pass, even if more respins follow.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // current respin number equals 0 and next spin will be respin
            return re.Response.Respin.RespinPassed == 0 && re.Response.Respin.NextSpinWillBeRespin;
        }
    }
}
