// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.Events.RepostTransition is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine.Events
{
    public partial class RepostTransition
    {
        public RepostTransition() { }
        public virtual bool EventTest(global::Monosyne.Events.Event e) => default;
        public virtual dynamic MakeRequestEvent { get; set; }
        protected virtual void RepostEvent() { }
        public RepostTransition(global::Monosyne.Fsm.BaseState targetState) { }
    }
}
