/*
 * Builds the regular-spin animations, adding a progress-map opening, a progressive collection step
 * and a wait to the base sequences. On init to idle it starts the "OpenProgressMapFeature". Before
 * win lines it queues the fly-icon and progressive-bar features in the "Progressive" channel of
 * the shared animation player. When the next spin request begins, it waits for that channel to
 * stop. The channel name is the only link between the step that starts the features and the step
 * that waits for them, so both must use the same string.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using SlotEventDispatcher.Contracts;
using StateMachineExtensions = BRITEVEX.Machines.Slots.StateMachineExtensions;

namespace BRITEVEX.Machines.Games.Game444.Slot.AnimationComponents
{
    internal class MyDearPuppyRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        /// <summary>
        /// Shared channel-capable player taken from the animation player component. The same
        /// instance must be used both to play in and to wait on the "Progressive" channel.
        /// </summary>
        private readonly IChannelControllable _animationPlayer;
        
        public MyDearPuppyRegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent) : base(
            machinesEventAggregator,
            reelsAnimationBuilderComponent)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // This is the static form of the SetLazyAnimation extension call. TryOpenMap is only
            // invoked when the init-to-idle transition runs.
            global::BRITEVEX.Machines.Slots.StateMachineExtensions.SetLazyAnimation(StateMachine.InitToIdle, TryOpenMap);
        }

        private AbstractIntervalAction TryOpenMap()
        {
            return
                new StartFeatureAction(
                    "OpenProgressMapFeature",
                    0,
                    GameEnvironment.SlotEventDispatcher);
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            
            // The fly-icon feature and the progressive-bar feature run in series inside the
            // "Progressive" channel, so the bar starts only after the icon action ends.
            builder.Add(
                new PlayInChannelAction("Progressive",
                    new SeriesAction(
                        new StartFeatureAction(
                            "FlyIconFeature",
                            0,
                            GameEnvironment.SlotEventDispatcher),
                        new StartFeatureAction(
                            "ProgressiveBarFeature",
                            0,
                            GameEnvironment.SlotEventDispatcher)),
                    _animationPlayer)
                );
            
            // The bottom-panel enable action is added after the progressive channel action, and
            // only when "StickyWildFeature" is present in the feature data.
            builder.AddActionIfFeatureAvailable("StickyWildFeature",
                GetEnableBottomPanelAction());
            
            return builder.Build();
        }

        protected override AbstractIntervalAction BuildIdleToMakeRequestAnimation()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            
            builder.Add(base.BuildIdleToMakeRequestAnimation());
            // The base idle-to-request animation runs first; this wait then holds the request
            // until everything started in the "Progressive" channel during the previous spin has
            // stopped.
            builder.Add(new WaitForChannelStopAction("Progressive",
                _animationPlayer));

            return builder.Build();
        }
    }
}
