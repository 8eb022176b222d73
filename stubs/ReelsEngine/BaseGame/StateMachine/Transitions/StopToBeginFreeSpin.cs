// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.Transitions.StopToBeginFreeSpin is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine.Transitions
{
    public partial class StopToBeginFreeSpin<T> : global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T>
    {
        public StopToBeginFreeSpin(global::Monosyne.Fsm.BaseState targetState, global::ReelsEngine.BaseGame.StateMachine.ResponseHolder<T> responseHolder) : base(targetState, responseHolder) { }

        /// <summary>Free spins (not gift spins) begin with the response.</summary>
        protected override bool ResponseEventTest(global::ReelsEngine.BaseGame.StateMachine.ResponseEvent<T> re) =>
            SpinResponseTests.BeginsFreeSpins(re.Response) && !SpinResponseTests.IsGift(re.Response);
    }
}
