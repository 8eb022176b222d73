/*
 * Extends the base game state machine with two changes to what can follow the Scatter state: an
 * added Scatter-to-Idle transition and a Scatter-to-RegularSpin transition that also requires a
 * FREE_SPINS paying scatter. Both new transitions share the machine's ResponseHolder, and the idle
 * transition is exposed through a public property.
 */
using Monosyne;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.States;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.StateMachine
{
    public class FancyCatsGameStateMachine<TResponse> : GameStateMachine<TResponse> 
        where TResponse : SpinResponseEx
    {
        public FancyCatsGameStateMachine(Monosyne.Game game, IFramePulse pulse, ISpinRequestor<TResponse> spinRequestor)
            : base(game, pulse, spinRequestor) 
        {
        }

        protected override void CreateTransitions()
        {
            base.CreateTransitions();

            // Runs after base.CreateTransitions, so the base transitions are already in place when
            // the extra one is appended to Scatter.
            FancyCatsScatterToIdle =  CreateScatterToIdleTransition();
            Scatter.AddTransition(FancyCatsScatterToIdle);
        }

        private FancyCatsScatterToIdle<TResponse> CreateScatterToIdleTransition()
        {
            return new FancyCatsScatterToIdle<TResponse>(Idle, ResponseHolder);
        }

        /// <summary>
        /// Overrides the base factory hook, so the base machine builds this subclass in place of
        /// its default transition.
        /// </summary>
        protected override ScatterToRegularSpin<TResponse> CreateScatterToRegularSpinTransition()
        {
            return new FancyCatsScatterToRegularSpin<TResponse>(RegularSpin, ResponseHolder);
        }

        public FancyCatsScatterToIdle<TResponse> FancyCatsScatterToIdle { get; private set; }
    }
}
