// Stand-in for the reel engine's game state machine transition InitToBonusRecovery (as its callers name it, BRITEVEX.Utils.Extensions): a response transition of
// the slot's game state machine (its animation is set from the response it fires on).
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace BRITEVEX.Utils.Extensions
{
    public class InitToBonusRecovery<T> : ResponseTransition<T>
    {
        public InitToBonusRecovery(BaseState targetState, ResponseHolder<T> responseHolder) : base(targetState, responseHolder)
        {
        }

        /// <summary>The start-game response left a bonus game unfinished.</summary>
        protected override bool ResponseEventTest(ResponseEvent<T> re) => SpinResponseTests.IsBonus(re.Response);
    }
}
