/*
 * Extends the respin game state machine with one extra transition from Idle to BeginRespins. The
 * transition fires on the response that starts a respin run. It is exposed as a property so that
 * other components can subscribe to its Triggered event.
 */
namespace BRITEVEX.Machines.Games.Game493.GameStateMachine
{
    using global::ReelsEngine.BaseGame.StateMachine;
    using Machines.Networking.Model;
    using Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
    using Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;

    public class GrizzlyKingExtendedGameStateMachine<TResponse> : ExtendedRespinGameStateMachine<TResponse> where TResponse : SpinResponseEx
    {
        /// <summary>
        /// Assigned only in CreateTransitions, so it stays null until the base constructor path has
        /// run that method.
        /// </summary>
        public GrizzlyKingIdleToRespins<TResponse> IdleToBeginRespin { get; private set; }

        public GrizzlyKingExtendedGameStateMachine(
            Monosyne.Game game,
            Monosyne.IFramePulse pulse,
            ISpinRequestor<TResponse> spinRequestor,
            IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider) :
            base(game, pulse, spinRequestor, featureAvailabilityByIdProvider)
        {
        }

        protected override void CreateTransitions()
        {
            base.CreateTransitions();

            // Added after base.CreateTransitions, so the base transitions are already on Idle when
            // this one is appended.
            IdleToBeginRespin = CreateIdleToBeginRespin();
            Idle.AddTransition(IdleToBeginRespin);
        }

        private GrizzlyKingIdleToRespins<TResponse> CreateIdleToBeginRespin()
        {
            return new GrizzlyKingIdleToRespins<TResponse>(
                BeginRespins, ResponseHolder);
        }
    }
}
