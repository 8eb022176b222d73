// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.MakeRequestToStopScatter is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class MakeRequestToStopScatter<T> : global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T>
    {
        public MakeRequestToStopScatter(global::Monosyne.Fsm.BaseState targetState, global::ReelsEngine.BaseGame.StateMachine.ResponseHolder<T> responseHolder) : base(targetState, responseHolder) { }

        /// <summary>The response starts a scatter game.</summary>
        protected override bool ResponseEventTest(global::ReelsEngine.BaseGame.StateMachine.ResponseEvent<T> re) => SpinResponseTests.IsScatter(re.Response);
    }
}
