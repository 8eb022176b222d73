// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.FreeSpinsPickerScatterAnimationComponent is used here but not held by this program.
// Machine 481 puts its subclass in the data-driven scatter animation's place, so it is of that kind.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer
{
    public partial class FreeSpinsPickerScatterAnimationComponent : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenScatterAnimationComponent
    {
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto FeaturesEventDto { get; set; }
        public FreeSpinsPickerScatterAnimationComponent(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPicker.IFreeSpinsPickerLauncher pickerLauncher, global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent artMainEngine)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine) { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationBeforeWinLines() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationDuringReelsStart() => default;
    }
}
