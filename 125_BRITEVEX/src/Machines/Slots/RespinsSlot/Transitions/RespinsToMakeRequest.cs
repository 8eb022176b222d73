/*
 * Unconditional reposting transition: EventTest accepts every event, and RepostEvent sends the
 * shared MakeRequestEvent.Default instance to the state machine.
 */
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Events;
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine.Events;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class RespinsToMakeRequest : RepostTransition
  {
    public RespinsToMakeRequest(BaseState targetState)
      : base(targetState)
    {
    }

    public override bool EventTest(Event e)
    {
      // Because this always returns true, any event handled by the owning state can take this
      // transition.
      return true;
    }

    protected override void RepostEvent()
    {
      StateMachine.SendEvent(MakeRequestEvent.Default);
    }
  }
}
