/*
 * Narrows the Scatter-to-RegularSpin transition so that, besides the base test, the paying scatter
 * type must be "FREE_SPINS". FancyCatsScatterToIdle rejects exactly that type, so one response
 * cannot pass both tests.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.States;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.StateMachine
{
    public class FancyCatsScatterToRegularSpin<TResponse> : ScatterToRegularSpin<TResponse> 
        where TResponse : SpinResponseEx
    {
        public FancyCatsScatterToRegularSpin(BaseState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return base.ResponseEventTest(re) && re.Response.PayingScatterType == "FREE_SPINS";
        }
    }
}
