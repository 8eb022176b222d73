// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins.IdleToBeginFsGameStateMachine is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins
{
    public partial class IdleToBeginFsGameStateMachine<T>
    {
        public IdleToBeginFsGameStateMachine() { }
        public virtual dynamic IdleToBeginFreeSpin { get; set; }
        public IdleToBeginFsGameStateMachine(dynamic arg0, global::Monosyne.IFramePulse arg1, global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager.MultiEngineGameStateMachineWithFeatureManagerComponent arg2, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider) { }
    }
}
