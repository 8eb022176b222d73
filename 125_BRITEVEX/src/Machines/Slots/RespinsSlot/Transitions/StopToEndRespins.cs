/*
 * Response transition that fires when the respin count reaches zero, either after a positive count
 * or on the first response. Its test matches MakeRequestToEndRespins, but it does not repost.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class StopToEndRespins<TResponse> : ResponseTransition<TResponse>
    where TResponse : SpinResponseEx
  {
    public StopToEndRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // Previous 2 with current 0 fires, while previous 0 with current 0 does not.
      return re.Response.RespinCount == 0 && (PreviousResponse == null || PreviousResponse.RespinCount > 0);
    }
  }
}
