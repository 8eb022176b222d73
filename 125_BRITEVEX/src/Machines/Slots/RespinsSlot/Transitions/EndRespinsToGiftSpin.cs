/*
 * Reposting response transition that fires when the response holds gift free spins and then sends
 * a new SpinEvent to the state machine.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class EndRespinsToGiftSpin<TResponse> : RepostResponseTransition<TResponse>
    where TResponse : SpinResponseEx
  {
    public EndRespinsToGiftSpin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override void RepostEvent()
    {
      StateMachine.SendEvent(new SpinEvent());
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // Unlike EndRespinsToFreeSpin, IsBonus and IsBegin are not checked. The only requirements
      // are that IsGift is true and Count is above zero.
      return re.Response.FreeSpins.IsGift && re.Response.FreeSpins.Count > 0;
    }
  }
}
