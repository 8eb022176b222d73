/*
 * Reposting response transition that fires when respins have just run out, that is, when the count
 * has reached zero after a positive value or on the first response.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class MakeRequestToEndRespins<TResponse> : RepostResponseTransition<TResponse>
    where TResponse : SpinResponseEx
  {
    public MakeRequestToEndRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // Previous 1 with current 0 fires. Previous 0 with current 0 does not. With no previous
      // response, a current count of 0 is enough.
      return re.Response.RespinCount == 0 && (PreviousResponse == null || PreviousResponse.RespinCount > 0);
    }
  }
}
