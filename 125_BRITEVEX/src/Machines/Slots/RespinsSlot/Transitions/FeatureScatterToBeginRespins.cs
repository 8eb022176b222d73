/*
 * Narrows FeatureBeginRespinsToRespins: it fires only when the respin detector accepts the
 * response and the response is not a scatter. It sends a SpinEvent through the inherited
 * RepostEvent.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class FeatureScatterToBeginRespins<TResponse> : FeatureBeginRespinsToRespins<TResponse>
    where TResponse : SpinResponseEx
  {
    public FeatureScatterToBeginRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
        // The base test runs first, so a response the detector rejects is refused whatever its
        // scatter flag.
        return base.ResponseEventTest(re) && !re.Response.IsScatter;
    }
  }
}
