/*
 * Adds Game503's steps before win lines to the scatter spin sequence. The fly-icon animation runs
 * only when the next spin will be the first free spin. Unlike the regular spin component, it
 * receives an empty action where the enable-bottom-panel action would go. The JackpotIndication
 * animation and reset sets then follow in order.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Games.Game398.Slot.FakeFlyIcon;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game503.Slot.AnimationComponents
{
    public class GetMeAStoryScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        private readonly PrinceFlyIconAnimationBuilder _flyIconAnimation;

        public GetMeAStoryScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _flyIconAnimation = new PrinceFlyIconAnimationBuilder();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var sequenceActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // EmptyIntervalAction(0) is a zero-length placeholder, so nothing runs in place of a
            // bottom panel enable action.
            sequenceActionBuilder.AddIf(CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin, _flyIconAnimation.GetFeatureAnimationBeforeWinLines(FeaturesEventDto, new EmptyIntervalAction(0)));
            sequenceActionBuilder.AddSetIfFeatureAvailable("JackpotIndication", "Anim Set");
            sequenceActionBuilder.AddSetIfFeatureAvailable("JackpotIndication", "Reset Set");
            return sequenceActionBuilder.Build();
        }
    }
}
