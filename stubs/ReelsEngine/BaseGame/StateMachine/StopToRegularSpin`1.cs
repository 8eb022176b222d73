// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.StopToRegularSpin is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class StopToRegularSpin<T>
    {
        public StopToRegularSpin() { }
        protected virtual bool ResponseEventTest(global::ReelsEngine.BaseGame.StateMachine.ResponseEvent<T> re) => true;
        public StopToRegularSpin(global::Monosyne.Fsm.BaseState targetState, dynamic responseHolder) { }
    }
}
