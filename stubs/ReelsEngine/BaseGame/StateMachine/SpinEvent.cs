// Stand-in for the reel engine's spin event (ReelsEngine.BaseGame.StateMachine.SpinEvent): the event that starts a spin in the
// slot's game state machine.
namespace ReelsEngine.BaseGame.StateMachine
{
    public class SpinEvent : global::Monosyne.Events.Event
    {
        public SpinEvent() : base(nameof(SpinEvent))
        {
        }
    }
}
