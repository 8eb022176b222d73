/*
 * Reposting response transition that fires when respins are pending and the count has not fallen
 * since the previous response.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class MakeRequestToStopBeginRespins<TResponse> : RepostResponseTransition<TResponse>
    where TResponse : SpinResponseEx
  {
    public MakeRequestToStopBeginRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // Previous 0 with current 2 fires, previous 2 with current 2 fires, and previous 3 with
      // current 1 does not. With no previous response, any positive count fires.
      return re.Response.RespinCount > 0 && (PreviousResponse == null || re.Response.RespinCount >= PreviousResponse.RespinCount);
    }
  }
}
