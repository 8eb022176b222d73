// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine.Transitions.Infra
{
    public partial class ResponseTransition<T>
    {
        public ResponseTransition() { }
        public virtual dynamic Action { get; set; }
        public virtual dynamic CurrentResponse { get; set; }
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx PreviousResponse { get; set; }
        public ResponseTransition(global::Monosyne.Fsm.BaseState targetState, dynamic responseHolder) { }
        public virtual void SetLazyAnimation(global::System.Action<dynamic> createScatterAnimation) { }
        public event global::System.Action<global::Monosyne.Events.Event> Triggered;

        /// <summary>Whether a response event fires this transition; each transition narrows it.</summary>
        protected virtual bool ResponseEventTest(global::ReelsEngine.BaseGame.StateMachine.ResponseEvent<T> re) => true;
    }
}
