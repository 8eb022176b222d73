/*
 * Response transition that fires when the response has respins pending and no free spins.
 * FeatureInitToRespinsRecovery keeps the free spins condition and replaces the respin check.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class InitToRespinsRecovery<TResponse> : ResponseTransition<TResponse>
    where TResponse : SpinResponseEx
  {
    public InitToRespinsRecovery(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // With FreeSpins.Count 0 and RespinCount 2 it fires. Any remaining free spins block it, even
      // when respins are pending.
      return re.Response.FreeSpins.Count == 0 && re.Response.RespinCount > 0;
    }
  }
}
