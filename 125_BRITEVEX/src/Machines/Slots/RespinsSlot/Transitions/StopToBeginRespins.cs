/*
 * Response transition that fires when respins are pending and the count has not dropped since the
 * previous response. It is the non-reposting counterpart of MakeRequestToStopBeginRespins.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class StopToBeginRespins<TResponse> : ResponseTransition<TResponse>
    where TResponse : SpinResponseEx
  {
    public StopToBeginRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
        // Previous 1 with current 3 fires, and previous 3 with current 2 does not. With no
        // previous response, any positive count fires.
        return re.Response.RespinCount > 0 && (PreviousResponse == null || re.Response.RespinCount >= PreviousResponse.RespinCount);
    }
  }
}
