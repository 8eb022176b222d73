// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.RepostResponseTransition is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class RepostResponseTransition<T>
    {
        public RepostResponseTransition() { }
        public virtual dynamic Action { get; set; }
        public virtual dynamic CurrentResponse { get; set; }
        public virtual bool EventTest(global::Monosyne.Events.Event e) => e is ResponseEvent<T> re && ResponseEventTest(re);

        /// <summary>Whether a response event fires this transition; each transition narrows it.</summary>
        protected virtual bool ResponseEventTest(ResponseEvent<T> re) => true;
        public event global::System.Action Finished;
        public virtual dynamic MakeRequestEvent { get; set; }
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx PreviousResponse { get; set; }
        protected virtual void RepostEvent() { }
        public RepostResponseTransition(global::Monosyne.Fsm.BaseState targetState, dynamic responseHolder) { }
        public virtual void SetLazyAnimation(global::System.Action<dynamic> buildScatterToIdleAnimation) { }
        public virtual dynamic StateMachine { get; set; }
        public event global::System.Action<global::Monosyne.Events.Event> Triggered;
    }
}
