/*
 * Response transition that fires when the spin response reports a positive RespinCount. No
 * previous response or free spins field is checked, and FeatureFreeSpinRecoveryToRespinsRecovery
 * overrides this test.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class FreeSpinRecoveryToRespinsRecovery<TResponse> : ResponseTransition<TResponse>
    where TResponse : SpinResponseEx
  {
    public FreeSpinRecoveryToRespinsRecovery(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // A RespinCount of 1 or more fires the transition, while 0 does not.
      return re.Response.RespinCount > 0;
    }
  }
}
