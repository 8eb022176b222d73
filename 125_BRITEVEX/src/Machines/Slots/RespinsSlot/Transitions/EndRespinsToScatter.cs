/*
 * Reposting response transition that fires when the response is a scatter and not a bonus. It uses
 * the base RepostEvent.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
    public class EndRespinsToScatter<TResponse> : RepostResponseTransition<TResponse>
      where TResponse : SpinResponseEx
    {
        public EndRespinsToScatter(BaseState targetState, ResponseHolder<TResponse> responseHolder)
          : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // An IsScatter response that also has IsBonus set is rejected here and also by
            // EndRespinsToIdle.
            return !re.Response.IsBonus && re.Response.IsScatter;
        }
    }
}
