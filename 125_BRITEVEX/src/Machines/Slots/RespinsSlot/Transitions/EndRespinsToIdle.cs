/*
 * Reposting response transition that fires when the response is neither a bonus nor a scatter. It
 * does not override RepostEvent.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
    public class EndRespinsToIdle<TResponse> : RepostResponseTransition<TResponse>
        where TResponse : SpinResponseEx
    {
        public EndRespinsToIdle(BaseState targetState, ResponseHolder<TResponse> responseHolder)
          : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // This is the complement of EndRespinsToScatter for non-bonus responses: exactly one
            // of the two holds. When IsBonus is true, neither fires.
            return !re.Response.IsBonus && !re.Response.IsScatter;
        }
    }
}
