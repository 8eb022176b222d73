// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.MakeRequestToStopFreeSpin is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class MakeRequestToStopFreeSpin<T>
    {
        public MakeRequestToStopFreeSpin() { }
        public MakeRequestToStopFreeSpin(global::Monosyne.Fsm.BaseState targetState, dynamic responseHolder) { }
        public virtual bool ResponseEventTest(dynamic re) => default;
    }
}
