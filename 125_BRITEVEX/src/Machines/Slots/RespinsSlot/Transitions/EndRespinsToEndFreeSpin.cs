/*
 * Response transition that fires once the response has no free spins left in FreeSpins.Count but
 * reports a positive TotalFreeSpins.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
    public class EndRespinsToEndFreeSpin<TResponse> : ResponseTransition<TResponse>
        where TResponse : SpinResponseEx
    {
        public EndRespinsToEndFreeSpin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
          : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // Both parts must hold: with Count 0 and TotalFreeSpins 5 it fires, while Count 0 and
            // TotalFreeSpins 0 does not, nor does Count 2.
            return re.Response.FreeSpins.Count == 0 && re.Response.TotalFreeSpins > 0;
        }
    }
}
