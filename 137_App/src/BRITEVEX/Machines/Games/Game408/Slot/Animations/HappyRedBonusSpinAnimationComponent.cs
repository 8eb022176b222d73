// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game408.Slot.Animations.HappyRedBonusSpinAnimationComponent is used here but not held by this program.
// Machine 498 puts it in the data-driven bonus animation's place, so it is of that kind.

namespace BRITEVEX.Machines.Games.Game408.Slot.Animations
{
    public partial class HappyRedBonusSpinAnimationComponent : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenBonusAnimationComponent
    {
        public HappyRedBonusSpinAnimationComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine) { }
    }
}
