/*
 * Response-driven transition that fires when the incoming spin response reports a positive
 * RespinCount, and whose RepostEvent sends a fresh SpinEvent to the state machine. The feature
 * variants in this folder derive from it and replace only the test.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Events;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class BeginRespinsToRespins<TResponse> : RepostResponseTransition<TResponse>
    where TResponse : SpinResponseEx
  {
    public BeginRespinsToRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override void RepostEvent()
    {
      StateMachine.SendEvent(new SpinEvent());
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // A RespinCount of 1 fires this transition, while 0 does not.
      return re.Response.RespinCount > 0;      
    }
  }
}
