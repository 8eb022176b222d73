/*
 * A response-driven transition that passes only when the spin response says the next spin will be
 * the first respin. The Game480 state machine attaches it to the Bonus state, with BeginRespins as
 * its target.
 */
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game480.Slot.GameStateMachine
{
    public class CashSquadBonusToBeginRespin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponseEx
    {
        public CashSquadBonusToBeginRespin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // The result is only the first-respin flag; respin counters are not checked here,
            // unlike the Idle-to-respins test.
            return re.Response.Respin.NextSpinWillBeFirstRespin;
        }
    }
}
