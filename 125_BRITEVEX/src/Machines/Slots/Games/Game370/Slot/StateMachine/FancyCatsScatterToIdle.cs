/*
 * Decides when the Scatter state may go straight to Idle: only if the new response is not a bonus,
 * awards no free spins and has a paying scatter type other than FREE_SPINS, and the previous
 * response held no free spins either.
 */
using Core;
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.States;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.StateMachine
{
    public class FancyCatsScatterToIdle<TResponse> : RepostResponseTransition<TResponse> 
        where TResponse : SpinResponseEx
    {
        public FancyCatsScatterToIdle(BaseState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        {

        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return re.Response.IsBonus == false
                   && re.Response.FreeSpins.Count == 0
                   && re.Response.PayingScatterType != "FREE_SPINS"
                   && PreviousResponse.FreeSpins.Count == 0;
        }
    }
}
