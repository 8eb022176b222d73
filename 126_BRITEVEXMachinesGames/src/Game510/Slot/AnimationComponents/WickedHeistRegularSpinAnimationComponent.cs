/*
 * Extends the data-driven regular-spin animation so the transition from idle to making a request
 * runs the "DisposeActions" set of the "Win Lines" feature in parallel with the base animation.
 * The set is included only when the features data makes that feature available.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game510.Slot.AnimationComponents
{
    public class WickedHeistRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        public WickedHeistRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, ArtEngineComponent artMainEngine = null) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
        }
        
        protected override AbstractIntervalAction BuildIdleToMakeRequestAnimation()
        {
            var parallelAction = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            // Because the builder is parallel, placing the set before the base animation does not
            // delay the base animation.
            parallelAction.AddSetIfFeatureAvailable("Win Lines", "DisposeActions");
            parallelAction.Add(base.BuildIdleToMakeRequestAnimation());
            return parallelAction.Build();
        }
    }
}
