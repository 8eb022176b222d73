/*
 * Free-spins animation component for game 468. It wraps the standard free-spins flow with
 * animation sets from "clash_feature" and "clash_popup_feature", each added only when
 * FeaturesEventDto reports that feature as available. After the reels stop, the bottom panel is
 * disabled if either feature is available, and it is re-enabled after the feature's animation
 * steps. Between OnStart and OnStop, each reel stop in a free spin plays a per-reel highlight set.
 * "AddInitAnimationsEvent" queues the start and intro sets on "InitChannel". After the win lines
 * of the last free-spin round, the background sound is force-stopped.
 */
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.SlotEventDispatcher;
using BackgroundSoundConstants = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundConstants;

namespace BRITEVEX.Machines.Games.Game468.Slot.AnimationComponents
{
    internal class BalloonsFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// The injected component is held through its reel-event interface. The explicit cast
        /// throws InvalidCastException at construction if that interface is not implemented.
        /// </summary>
        private readonly BRITEVEX.Machines.Slots.Components.DefaultReelsEngine.IReelEngineEvent _reelEngineComponent;

        public BalloonsFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator,
                                                  ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
                                                  AnimationPlayerComponent animationPlayerComponent,
                                                  ReelEngineComponent reelEngineComponent,
                                                  IEventBusService eventBusService)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
            _eventBusService = eventBusService;
            _reelEngineComponent = (BRITEVEX.Machines.Slots.Components.DefaultReelsEngine.IReelEngineEvent)reelEngineComponent;
            // The player is read once here and used for both the per-reel highlights and the init
            // channel.
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Subscribing in OnStart and removing the same handler in OnStop means highlights play
            // only while the component is started.
            _reelEngineComponent.ReelStopped += OnReelStoped;
        }

        protected override void OnStop()
        {
            _reelEngineComponent.ReelStopped -= OnReelStoped;
            base.OnStop();
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            // The event is acted on here and still passed to the base, whose return value is used.
            if (SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                AddInitAnimation();
            }
            return base.HandleEvent(e);
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction BuildMakeRequestToStopBeginFreeSpinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // The base stop-begin animation runs first, then the "Start Set" of clash_feature, if
            // available.
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                    .AddAction(base.BuildMakeRequestToStopBeginFreeSpinAnimation(currentResponse, previousResponse))
                    .AddAnimationSetIfFeatureAvailable("clash_feature", "Start Set")
                    .Build();

            return actionBuilder;
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction BuildBeginFreeSpinToFreeSpin()
        {
            // The order is: popup anim, feature intro, popup end, then panel enable if either
            // feature is available. For example, with only clash_popup_feature available, its Anim
            // and End sets play, the intro is skipped, and the panel is re-enabled.
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                                                      .AddAnimationSetIfFeatureAvailable("clash_popup_feature", "Anim Set")
                                                      .AddAnimationSetIfFeatureAvailable("clash_feature", "Intro Set")
                                                      .AddAnimationSetIfFeatureAvailable("clash_popup_feature", "End Set")
                                                      .AddIfAnyFeatureAvailable(new[] { "clash_popup_feature", "clash_feature" },
                                                                                GetEnableBottomPanelAction())
                                                      .Build();

            return actionBuilder;
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction GetNoWinLinesDelayAction()
        {
            // When clash_feature is available, its anim set and panel enable take the place of the
            // base delay. Otherwise only the base delay is added. The base action is still
            // constructed either way, because C# evaluates the argument before AddActionIf runs.
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                                                      .AddAnimationSetIfFeatureAvailable("clash_feature", "Anim Set")
                                                      .AddIfFeatureAvailable("clash_feature", GetEnableBottomPanelAction())
                                                      .AddActionIf(!FeaturesEventDto.IsFeatureAvailable("clash_feature"), base.GetNoWinLinesDelayAction())
                                                      .Build();
            return actionBuilder;
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            // This is the winning-spin counterpart of the no-win path, without the base delay.
            return CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                                         .AddAnimationSetIfFeatureAvailable("clash_feature", "Anim Set")
                                         .AddIfFeatureAvailable("clash_feature", GetEnableBottomPanelAction())
                                         .Build();
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            // The condition is read when the builder runs. Only the last free-spins round
            // publishes ForceStopSound on "InternalSlot", and other rounds yield an empty series.
            return CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                                         .AddActionIf(CurrentResponse.Spin.WasFreeSpinsLastRound,
                                                      new FuncIntervalAction(() =>
                                                                             {
                                                                                 _eventBusService.PublishSimple("InternalSlot", BackgroundSoundConstants.ForceStopSound);
                                                                             }, true))
                                         .Build();
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction BuildEndFreeSpinToIdle()
        {
            // On the way back to idle, only the clash_feature "End Set" is played, if that feature
            // is available.
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                                                      .AddAnimationSetIfFeatureAvailable("clash_feature", "End Set")
                                                      .Build();
            return actionBuilder;
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            // This disable pairs with the enable actions added in BuildBeginFreeSpinToFreeSpin,
            // GetNoWinLinesDelayAction and GetFeatureAnimationAfterGeneralWinLines.
            var actionBuilder = CompositeActionBuilder.CreateQuickSeriesActionBuilder(FeaturesEventDto)
                                                      .AddIfAnyFeatureAvailable(
                                                                                new[] { "clash_popup_feature", "clash_feature" },
                                                                                GetDisableBottomPanelAction())
                                                      .Build();
            return actionBuilder;
        }

        void OnReelStoped(EngineInfo engineInfo, int reel)
        {
            // Reel stops outside free spins trigger nothing.
            if (CurrentResponse.Spin.WasFreeSpin)
            {
                // The set name carries the reel index. For example, reel 2 gives
                // "HighlightHeroSetId_reel_2".
                var highlightHeroSetName = $"HighlightHeroSetId_reel_{reel}";

                var highlightIconsAnimation = CompositeActionBuilder
                                              .CreateQuickSeriesActionBuilder(FeaturesEventDto)
                                              .AddAnimationSetIfFeatureAvailable("clash_feature", highlightHeroSetName)
                                              .Build();

                // A fresh action is built and played in a temporary channel for each reel stop.
                _animationPlayer.PlayInTemporaryChannel(highlightIconsAnimation);
            }
        }

        private void AddInitAnimation()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            actionBuilder.AddSetIfFeatureAvailable("clash_feature", "Start Set");
            actionBuilder.AddSetIfFeatureAvailable("clash_feature", "Intro Set");
            // Both sets are queued in order on "InitChannel". If clash_feature is unavailable, an
            // empty series is queued.
            _animationPlayer.AddInChannel("InitChannel", actionBuilder.Build());
        }
    }
}
