/*
 * Builds the animation played when the game moves from a bonus into free spins. It runs
 * competition and transition animation sets in parallel, and each set is added only when the
 * feature data for this spin includes that feature.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game407.Slot.AnimationComponents
{
    internal class SorcererElementsBonusAnimationComponent : DataDrivenBonusAnimationComponent
    {
        public SorcererElementsBonusAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }

        protected override AbstractIntervalAction BuildBonusToBeginFreeSpinAnimation(SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            // Parallel builder, so the competition start, the UI colour update and the transition
            // animation all play at once instead of one after another.
            var builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            builder.AddSetIfFeatureAvailable("CompetitionFeature", "Start Set");
            builder.AddSetIfFeatureAvailable("CompetitionFeature", "UpdateUiColorSetId");
            builder.AddSetIfFeatureAvailable("TransitionFeature", "Anim Set");

            return builder.Build();
        }
    }
}
