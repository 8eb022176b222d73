// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelComponents.ButtonsStatesModels.RapidFireScatterAnimationComponent is used here but not held by this program.
// Machine 364 puts it in the data-driven scatter animation's place, so it is of that kind.

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.ButtonsStatesModels
{
    public partial class RapidFireScatterAnimationComponent : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenScatterAnimationComponent
    {
        public RapidFireScatterAnimationComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine) { }
    }
}
