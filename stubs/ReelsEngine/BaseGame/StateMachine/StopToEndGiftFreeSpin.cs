// Stand-in for the reel engine's game state machine transition ReelsEngine.BaseGame.StateMachine.StopToEndGiftFreeSpin: a response transition
// of the slot's game state machine (its animation is set from the response it fires on).
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace ReelsEngine.BaseGame.StateMachine
{
    public class StopToEndGiftFreeSpin<T> : ResponseTransition<T>
    {
        public StopToEndGiftFreeSpin(BaseState targetState, ResponseHolder<T> responseHolder) : base(targetState, responseHolder)
        {
        }

        /// <summary>The last gift spin: a plain response with none left after gift spins were.</summary>
        protected override bool ResponseEventTest(ResponseEvent<T> re) => SpinResponseTests.IsPlain(re.Response) && SpinResponseTests.FreeSpins(re.Response) == 0 &&
            SpinResponseTests.FreeSpins(PreviousResponse) > 0 && SpinResponseTests.IsGift(PreviousResponse);
    }
}
