// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFsSimpleGameStateMachine
// is used here but not held by this program: an extended game state machine the feature-manager component makes by name.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine
{
    public partial class IdleToBeginFsSimpleGameStateMachine<T> : ExtendedGameStateMachine<T>
        where T : global::BRITEVEX.Machines.Networking.Model.SpinResponseEx
    {
        public IdleToBeginFsSimpleGameStateMachine(global::Monosyne.Game game, global::Monosyne.IFramePulse pulse, global::ReelsEngine.BaseGame.StateMachine.ISpinRequestor<T> spinRequestor, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider)
            : base(game, pulse, spinRequestor, featureAvailabilityByIdProvider)
        {
        }
    }
}
