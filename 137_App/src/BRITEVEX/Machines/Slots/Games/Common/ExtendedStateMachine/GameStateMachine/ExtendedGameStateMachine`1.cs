// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.ExtendedGameStateMachine is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine
{
    public partial class ExtendedGameStateMachine<T>
    {
        public ExtendedGameStateMachine() { }
        public virtual global::Monosyne.Fsm.BaseState BeginFreeSpins { get; set; }
        protected virtual void CreateTransitions() { }
        public ExtendedGameStateMachine(global::Monosyne.Game game, global::Monosyne.IFramePulse pulse, dynamic spinRequestor, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider) { }
        public virtual global::Monosyne.Fsm.BaseState RegularSpin { get; set; }
        public virtual dynamic ResponseHolder { get; set; }
        public virtual global::Monosyne.Fsm.BaseState Scatter { get; set; }
        public virtual global::Monosyne.Fsm.BaseState Stopping { get; set; }
    }
}
