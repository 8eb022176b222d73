/*
 * Response transition that fires when the spin response carries a positive RespinCount. It keeps
 * the base transition's event handling and adds no repost. A feature variant replaces this count
 * check with a detector command.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class EndFreeSpinToRespinRecovery<TResponse> : ResponseTransition<TResponse>
    where TResponse : SpinResponseEx
  {
    public EndFreeSpinToRespinRecovery(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      return re.Response.RespinCount > 0;
    }
  }
}
