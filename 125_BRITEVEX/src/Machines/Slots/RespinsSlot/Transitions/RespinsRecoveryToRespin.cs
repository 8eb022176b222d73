/*
 * Reposting response transition that fires when the response reports a positive RespinCount, and
 * whose RepostEvent sends a new SpinEvent to the state machine. FeatureRespinsRecoveryToRespin
 * keeps this repost and replaces the test.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class RespinsRecoveryToRespin<TResponse> : RepostResponseTransition<TResponse>
    where TResponse : SpinResponseEx
  {
    public RespinsRecoveryToRespin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override void RepostEvent()
    {
      StateMachine.SendEvent(new SpinEvent());
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // A RespinCount of 1 or more fires the transition, while 0 does not.
      return re.Response.RespinCount > 0;
    }
  }
}
