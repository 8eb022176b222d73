// Stand-in for the reel engine's game state machine transition ReelsEngine.BaseGame.StateMachine.MakeRequestToStopBeginGift: a response transition
// of the slot's game state machine (its animation is set from the response it fires on).
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace ReelsEngine.BaseGame.StateMachine
{
    public class MakeRequestToStopBeginGift<T> : ResponseTransition<T>
    {
        public MakeRequestToStopBeginGift(BaseState targetState, ResponseHolder<T> responseHolder) : base(targetState, responseHolder)
        {
        }

        /// <summary>Gift spins begin with the response.</summary>
        protected override bool ResponseEventTest(ResponseEvent<T> re) => SpinResponseTests.BeginsFreeSpins(re.Response) && SpinResponseTests.IsGift(re.Response);
    }
}
