/*
 * Scatter animation for game 458 that runs the same series before win lines as
 * Civil3RegularSpinAnimationComponent. It plays the fly icon and progressive meter features in the
 * "Progressive" channel, then the wait-for-map-close and bonus game features, using the animation
 * player taken from the AnimationPlayerComponent.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game458.Slot.AnimationComponents
{
    class Civil3ScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;

        public Civil3ScatterAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent
            ) : base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        /// <summary>
        /// The feature ids are string literals repeated from Civil3RegularSpinAnimationComponent,
        /// so a renamed feature must be changed in both places.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            ICompositeActionBuilder seriesBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            seriesBuilder.Add(new PlayInChannelAction(
                machineId: "Progressive",
                channelAction: new SeriesAction(
                    new StartFeatureAction("FlyIconFeature", 0, GameEnvironment.SlotEventDispatcher),
                    new StartFeatureAction("ProgressiveMeterFeatureId", 0, GameEnvironment.SlotEventDispatcher)),
                channelController: _animationPlayer,
                showAll: true));
            // Runs after the PlayInChannelAction step in the series and before the bonus game
            // feature.
            seriesBuilder.Add(new StartFeatureAction("WaitCloseMapFeature", 0, GameEnvironment.SlotEventDispatcher));
            seriesBuilder.Add(new StartFeatureAction("BonusGameFeature", 0, GameEnvironment.SlotEventDispatcher));
            return seriesBuilder.Build();
        }
    }
}
