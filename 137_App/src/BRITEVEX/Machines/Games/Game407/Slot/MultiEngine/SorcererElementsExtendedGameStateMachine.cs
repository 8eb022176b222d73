// Written from the program's callers: BRITEVEX.Machines.Games.Game407.Slot.MultiEngine.SorcererElementsExtendedGameStateMachine (machine 407's piece) is used here but not held by this program.
// Machine 407's game state machine: the extended one, with the transition from the end of free spins to the bonus
// (its animation is set by 407's free-spins animation component).
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace BRITEVEX.Machines.Games.Game407.Slot.MultiEngine
{
    public class SorcererElementsExtendedGameStateMachine : ExtendedGameStateMachine<SpinResponseEx>
    {
        public SorcererElementsExtendedGameStateMachine(global::Monosyne.Game game, global::Monosyne.IFramePulse pulse,
            global::ReelsEngine.BaseGame.StateMachine.ISpinRequestor<SpinResponseEx> spinRequestor,
            global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider)
            : base(game, pulse, spinRequestor, featureAvailabilityByIdProvider)
        {
        }

        /// <summary>End of free spins to the bonus (the free spins ended into the emperor bonus).</summary>
        public ResponseTransition<SpinResponseEx> SorcererElementsEndOfFreeSpinsToBonus { get; protected set; }

        protected override void CreateTransitions()
        {
            base.CreateTransitions();
            SorcererElementsEndOfFreeSpinsToBonus = new ResponseTransition<SpinResponseEx>(Bonus, ResponseHolder);
            EndOfFreeSpins?.AddTransition(SorcererElementsEndOfFreeSpinsToBonus);
        }
    }
}
