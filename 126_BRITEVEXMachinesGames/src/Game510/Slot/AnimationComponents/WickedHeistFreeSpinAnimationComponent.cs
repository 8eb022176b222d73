/*
 * Extends the data-driven free-spin animation so that starting a free spin runs the base
 * start-spin animation in parallel with the "DisposeActions" set of the "Win Lines" feature. That
 * set is added only when the feature is available in the features data, and both are built into a
 * single parallel action.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game510.Slot.AnimationComponents
{
    public class WickedHeistFreeSpinAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        public WickedHeistFreeSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, ArtEngineComponent artMainEngine = null) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
        }

        protected override AbstractIntervalAction BuildStartSpinAnimation()
        {
            var parallelActionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            parallelActionBuilder.Add(base.BuildStartSpinAnimation());
            // If "Win Lines" is not available, only the base start-spin animation ends up in the
            // parallel action.
            parallelActionBuilder.AddSetIfFeatureAvailable("Win Lines", "DisposeActions");
            return parallelActionBuilder.Build();
        }
    }
}
