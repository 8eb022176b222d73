/*
 * Reposting response transition that fires when respins remain pending and were already pending on
 * the previous response.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class MakeRequestToStopRespins<TResponse> : RepostResponseTransition<TResponse>
    where TResponse : SpinResponseEx
  {
    public MakeRequestToStopRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // Unlike MakeRequestToStopBeginRespins, a drop is allowed here: previous 3 with current 1
      // fires, while previous 0 with current 2 does not.
      return re.Response.RespinCount > 0 && (PreviousResponse == null || PreviousResponse.RespinCount > 0);
    }
  }
}
