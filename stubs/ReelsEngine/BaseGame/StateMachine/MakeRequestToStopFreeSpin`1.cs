// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.MakeRequestToStopFreeSpin is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class MakeRequestToStopFreeSpin<T>
    {
        public MakeRequestToStopFreeSpin() { }
        public MakeRequestToStopFreeSpin(global::Monosyne.Fsm.BaseState targetState, dynamic responseHolder) { }
        protected virtual bool ResponseEventTest(global::ReelsEngine.BaseGame.StateMachine.ResponseEvent<T> re) => true;
    }
}
