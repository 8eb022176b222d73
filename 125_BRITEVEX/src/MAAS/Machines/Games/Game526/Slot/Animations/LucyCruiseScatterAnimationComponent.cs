/*
 * Changes the scatter animation of game 526 so that, before the general win lines, it waits for
 * the "WaitWatermarksToEndFeature" feature, then waits DelayBeforeWinLinesAnimation, then runs the
 * base scatter animation, in that order. The delay comes from the configuration passed to
 * AddConfiguration, which must be set first.
 */
using JetBrains.Annotations;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Animations
{
    public class LucyCruiseScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        [NotNull] private ISlotsComponents526Configuration _configuration;

        public LucyCruiseScatterAnimationComponent([NotNull] MachinesEventAggregator machinesEventAggregator,
            [NotNull] ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }

        public void AddConfiguration([NotNull] ISlotsComponents526Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeGeneralWinLines()
        {
            IActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // Starts the same watermark-wait feature as the free-spin component, so scatter wins
            // wait for the watermarks in the same way.
            builder.Add(new StartFeatureAction("WaitWatermarksToEndFeature", 0, GameEnvironment.SlotEventDispatcher));
            builder.Add(new DelayAction(_configuration.DelayBeforeWinLinesAnimation));
            builder.Add(base.GetFeatureAnimationBeforeGeneralWinLines());
            return builder.Build();
        }
    }
}
