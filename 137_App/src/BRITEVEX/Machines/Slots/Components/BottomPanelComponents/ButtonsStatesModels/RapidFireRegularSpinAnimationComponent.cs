// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelComponents.ButtonsStatesModels.RapidFireRegularSpinAnimationComponent is used here but not held by this program.
// Machine 364 puts it in the old data-driven regular spin animation's place, so it is of that kind.

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.ButtonsStatesModels
{
    public partial class RapidFireRegularSpinAnimationComponent : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRegularSpinAnimationComponentOld
    {
        public RapidFireRegularSpinAnimationComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent) { }
    }
}
