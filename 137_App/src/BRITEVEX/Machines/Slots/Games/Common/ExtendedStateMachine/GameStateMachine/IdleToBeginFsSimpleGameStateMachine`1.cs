// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFsSimpleGameStateMachine is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine
{
    public partial class IdleToBeginFsSimpleGameStateMachine<T>
    {
        public IdleToBeginFsSimpleGameStateMachine() { }
        public IdleToBeginFsSimpleGameStateMachine(dynamic arg0, global::Monosyne.IFramePulse arg1, global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager.MultiEngineGameStateMachineWithFeatureManagerComponent arg2, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider) { }
    }
}
