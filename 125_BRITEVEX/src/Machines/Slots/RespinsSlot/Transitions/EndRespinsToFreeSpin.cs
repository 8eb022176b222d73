/*
 * Reposting response transition that fires for a plain, non-gift continuation of free spins and
 * then sends a new SpinEvent to the state machine.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class EndRespinsToFreeSpin<TResponse> : RepostResponseTransition<TResponse>
    where TResponse : SpinResponseEx
  {
    public EndRespinsToFreeSpin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override void RepostEvent()
    {
      StateMachine.SendEvent(new SpinEvent());
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // Bonus responses, gift free spins, an empty FreeSpins count and a response flagged IsBegin
      // each block it. The IsGift check keeps it apart from EndRespinsToGiftSpin.
      return !re.Response.IsBonus && !re.Response.FreeSpins.IsGift && re.Response.FreeSpins.Count > 0 && !re.Response.FreeSpins.IsBegin;
    }
  }
}
