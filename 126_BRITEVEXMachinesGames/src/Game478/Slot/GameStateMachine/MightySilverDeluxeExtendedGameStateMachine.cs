/*
 * Respin-capable game state machine for this game. It adds two transitions out of Idle: one to the
 * free-spins start state, and one to the respins start state using this game's respin test. It
 * also replaces the stop-to-end-respins transition with this game's version. The added transitions
 * take the base ResponseHolder, so they test the same response the rest of the machine works with.
 */
namespace BRITEVEX.Machines.Games.Game478.Slot.GameStateMachine
{
    using Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins;
    using Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
    using Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.Transitions;
    using Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
    using Monosyne;
    using Monosyne.Ext;
    using global::ReelsEngine.BaseGame.StateMachine;

    using Machines.Slots.Games.Common.SlotState.Events;
    using Monosyne.Fsm;
    using Machines.Slots.RespinsSlot.Transitions;
    using global::ReelsEngine.BaseGame.StateMachine.Events;
    using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

    public class MightySilverDeluxeExtendedGameStateMachine<TResponse> : ExtendedRespinGameStateMachine<TResponse> where TResponse : Networking.Model.SpinResponseEx
    {
        public IdleToBeginFreeSpin<TResponse> IdleToBeginFreeSpin { get; private set; }
        public MightySilverDeluxeIdleToBeginRespins<TResponse> IdleToBeginRespin { get; private set; }

        public MightySilverDeluxeExtendedGameStateMachine(Game game, IFramePulse pulse, ISpinRequestor<TResponse> spinRequestor, IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider)
            : base(game, pulse, spinRequestor, featureAvailabilityByIdProvider)
        {
        }
        
        protected override void CreateTransitions()
        {
            // The base call runs first, so its transitions are created before the two Idle
            // transitions are appended.
            base.CreateTransitions();

            IdleToBeginFreeSpin = CreateIdleToBeginFreeSpin();
            Idle.AddTransition(IdleToBeginFreeSpin);

            IdleToBeginRespin = CreateIdleToBeginRespin();
            Idle.AddTransition(IdleToBeginRespin);
        }

        
        private IdleToBeginFreeSpin<TResponse> CreateIdleToBeginFreeSpin()
        {
            return new IdleToBeginFreeSpin<TResponse>(BeginFreeSpins, ResponseHolder);
        }

        private MightySilverDeluxeIdleToBeginRespins<TResponse> CreateIdleToBeginRespin()
        {
            return new MightySilverDeluxeIdleToBeginRespins<TResponse>(BeginRespins, ResponseHolder);
        }

        /// <summary>
        /// Replaces the base factory's transition with the game-specific one targeting
        /// EndOfRespins. That version also ends respins when a respin response carries a
        /// DELAYED_RESPINS trigger.
        /// </summary>
        protected override StopToEndRespins<TResponse> CreateStopToEndRespins()
        {
            return new MightySilverDeluxeStopToEndRespins<TResponse>(EndOfRespins, ResponseHolder);
        }
    }
}
