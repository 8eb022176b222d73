/*
 * Transition from the end of respins to Idle. It fires only when the base test passes and the
 * response does not begin free spins. A response that opens free spins therefore never routes the
 * machine straight to Idle.
 */
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.RespinsSlot.Transitions;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.StateMachine.Transitions
{
    class SinfulWinsEndRespinsToIdle<TResponse> : EndRespinsToIdle<TResponse> where TResponse : SpinResponseEx
    {
        public SinfulWinsEndRespinsToIdle(BaseState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        { }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return base.ResponseEventTest(re) && !re.Response.FreeSpins.IsBegin;
        }
    }
}
