// Stand-in for the reel engine's make-request event (ReelsEngine.BaseGame.StateMachine.Events.MakeRequestEvent): the event that sends
// the slot's state machine on to its spin request; one shared instance.
namespace ReelsEngine.BaseGame.StateMachine.Events
{
    public class MakeRequestEvent : global::Monosyne.Events.Event
    {
        public static readonly MakeRequestEvent Default = new MakeRequestEvent();

        public MakeRequestEvent() : base(nameof(MakeRequestEvent))
        {
        }
    }
}
