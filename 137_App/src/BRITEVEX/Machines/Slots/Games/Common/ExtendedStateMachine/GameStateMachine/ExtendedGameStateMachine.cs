// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.ExtendedGameStateMachine is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine
{
    public partial class ExtendedGameStateMachine<T> : global::ReelsEngine.BaseGame.StateMachine.GameStateMachine<T>
    {
        public ExtendedGameStateMachine() { }
        public ExtendedGameStateMachine(global::Monosyne.Game game, global::Monosyne.IFramePulse pulse, global::ReelsEngine.BaseGame.StateMachine.ISpinRequestor<T> spinRequestor, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider) : base(game, pulse, spinRequestor) { }
    }
}
