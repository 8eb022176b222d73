/*
 * Extends the respin game state machine with three response transitions into BeginRespins, one
 * each from Idle, FreeSpin and BeginFreeSpins. CreateTransitions adds them after the base's own
 * transitions, and all three share the machine's ResponseHolder. Each properties stays null until
 * CreateTransitions has run. Each transition's own test decides when its state hands over to the
 * respin sequence.
 */
using Monosyne;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game502.Slot.GameStateMachine
{
    public class SweetToothExtendedGameStateMachine<TResponse> : ExtendedRespinGameStateMachine<TResponse>
        where TResponse : SpinResponseEx
    {
        public SweetToothIdleToBeginRespins<TResponse> IdleToBeginRespin { get; private set; }
        public SweetToothFreeSpinsToBeginRespins<TResponse> FreeSpinsToBeginRespin { get; private set; }
        public SweetToothBeginFreeSpinToRespin<TResponse> FreeSpinsBeginToBeginRespin { get; private set; }

        public SweetToothExtendedGameStateMachine(Game game, IFramePulse pulse, ISpinRequestor<TResponse> spinRequestor,
            IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider) : base(game, pulse, spinRequestor, featureAvailabilityByIdProvider)
        {
        }

        protected override void CreateTransitions()
        {
            // The base must run first, so the states and ResponseHolder that the three transitions
            // use are already set up.
            base.CreateTransitions();

            IdleToBeginRespin = CreateIdleToBeginRespin();
            Idle.AddTransition(IdleToBeginRespin);

            FreeSpinsToBeginRespin = CreateFreeSpinsToBeginRespin();
            FreeSpin.AddTransition(FreeSpinsToBeginRespin);

            FreeSpinsBeginToBeginRespin = CreateFreeSpinsBeginToRespin();
            BeginFreeSpins.AddTransition(FreeSpinsBeginToBeginRespin);
        }

        private SweetToothBeginFreeSpinToRespin<TResponse> CreateFreeSpinsBeginToRespin()
        {
            return new SweetToothBeginFreeSpinToRespin<TResponse>(BeginRespins, ResponseHolder);
        }

        private SweetToothFreeSpinsToBeginRespins<TResponse> CreateFreeSpinsToBeginRespin()
        {
            return new SweetToothFreeSpinsToBeginRespins<TResponse>(BeginRespins, ResponseHolder);
        }

        private SweetToothIdleToBeginRespins<TResponse> CreateIdleToBeginRespin()
        {
            return new SweetToothIdleToBeginRespins<TResponse>(BeginRespins, ResponseHolder);
        }
    }
}
