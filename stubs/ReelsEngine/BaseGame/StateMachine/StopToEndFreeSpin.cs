// Stand-in for the reel engine's game state machine transition ReelsEngine.BaseGame.StateMachine.StopToEndFreeSpin: a response transition
// of the slot's game state machine (its animation is set from the response it fires on).
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace ReelsEngine.BaseGame.StateMachine
{
    public class StopToEndFreeSpin<T> : ResponseTransition<T>
    {
        public StopToEndFreeSpin(BaseState targetState, ResponseHolder<T> responseHolder) : base(targetState, responseHolder)
        {
        }

        /// <summary>The last free spin (of free spins, not gift spins): a plain response with none left after some were.</summary>
        protected override bool ResponseEventTest(ResponseEvent<T> re) => SpinResponseTests.IsPlain(re.Response) && SpinResponseTests.FreeSpins(re.Response) == 0 &&
            SpinResponseTests.FreeSpins(PreviousResponse) > 0 && !SpinResponseTests.IsGift(PreviousResponse);
    }
}
