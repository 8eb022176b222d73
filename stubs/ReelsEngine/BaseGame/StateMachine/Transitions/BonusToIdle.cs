// Stand-in for the reel engine's game state machine transition BonusToIdle (as its callers name it, ReelsEngine.BaseGame.StateMachine.Transitions): a response transition of
// the slot's game state machine (its animation is set from the response it fires on).
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace ReelsEngine.BaseGame.StateMachine.Transitions
{
    public class BonusToIdle<T> : ResponseTransition<T>
    {
        public BonusToIdle(BaseState targetState, ResponseHolder<T> responseHolder) : base(targetState, responseHolder)
        {
        }

        /// <summary>After the bonus game: no scatter game, and no free spins beginning or left.</summary>
        protected override bool ResponseEventTest(ResponseEvent<T> re) => !SpinResponseTests.IsScatter(re.Response) &&
            !SpinResponseTests.BeginsFreeSpins(re.Response) && SpinResponseTests.FreeSpins(re.Response) == 0;
    }
}
