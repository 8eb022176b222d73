// Stand-in for the reel engine's game state machine transition InitToFreeSpinRecovery (as its callers name it, ReelsEngine.BaseGame.StateMachine.Transitions):
// a response transition of the slot's game state machine from its init state into free-spin recovery (its animation is set from the
// response it fires on).
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace ReelsEngine.BaseGame.StateMachine.Transitions
{
    public class InitToFreeSpinRecovery<T> : ResponseTransition<T>
    {
        public InitToFreeSpinRecovery(BaseState targetState, ResponseHolder<T> responseHolder) : base(targetState, responseHolder)
        {
        }

        /// <summary>The start-game response left free spins (not gift spins) unfinished.</summary>
        protected override bool ResponseEventTest(ResponseEvent<T> re) => SpinResponseTests.FreeSpins(re.Response) > 0 && !SpinResponseTests.IsGift(re.Response);
    }
}
