// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.StopToRegularSpin is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class StopToRegularSpin<T>
    {
        public StopToRegularSpin() { }
        public virtual bool ResponseEventTest(dynamic re) => default;
        public StopToRegularSpin(global::Monosyne.Fsm.BaseState targetState, dynamic responseHolder) { }
    }
}
