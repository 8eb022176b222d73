/*
 * Builds the animation played before win lines for this game's bonus: a series action that, when
 * the JackpotIndication feature is available in the current features event, plays its "Anim Set"
 * and then its "Reset Set".
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game503.Slot.AnimationComponents
{
    public class GetMeAStoryBonusAnimationComponent : DataDrivenBonusAnimationComponent
    {
        public GetMeAStoryBonusAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // A series builder runs the added sets one after another, so the reset set only starts
            // once the anim set has finished.
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.AddSetIfFeatureAvailable("JackpotIndication", "Anim Set");
            builder.AddSetIfFeatureAvailable("JackpotIndication", "Reset Set");

            return builder.Build();
        }
    }
}
