/*
 * Builds the animation sequences for free spins, adding wilds-added, nudging-wild and coins-grab
 * steps around the sequences the base free-spins component builds. OnStart subscribes
 * WildsAddedAnimation to the reel engine's ReelAccelerated event, and OnStop removes it and stops
 * the shared animation channel. The overridden Build and Get methods each chain their steps with a
 * feature-aware series builder, so steps for features missing from the current response are left
 * out. The bottom panel is disabled after the reels stop when coins grab is present and enabled
 * again before the win lines, so the two overrides must stay paired.
 */
using System;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game487.Slot.AnimationComponents
{
    public class HappyLionCrackItFreeSpinsAnimationComponent : CashSlotFreeSpinsAnimationComponent
    {
        private readonly IEventBusService _eventBusService;
        private readonly IReelEngineEvent _reelEngineComponent;
        private readonly IChannelControllable _animationPlayer;
        /// <summary>
        /// One channel name is shared by AddInChannel, PlayChannel and StopChannel, so OnStop can
        /// stop whatever WildsAddedAnimation queued.
        /// </summary>
        private const string AnimationChannel = "HappyLionCrackItFreeSpinsAnimationChannel";

        public HappyLionCrackItFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            PromotionsRepositoryComponent promotionsRepositoryComponent,
            IEventBusService eventBusService,
            ReelEngineComponent reelEngineComponent, AnimationPlayerComponent animationPlayer)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, promotionsRepositoryComponent)
        {
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayer.AnimationPlayer;

            // The cast gives null when the component does not implement IReelEngineEvent, so the
            // component passed in must implement it, or the subscription in OnStart throws.
            _reelEngineComponent = reelEngineComponent as IReelEngineEvent;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Registers EmptyAction for the transition between two free spins, so that step gets
            // an empty series with no steps.
            GameEnvironment.GameStateMachine.BeginFreeSpinToFreeSpin.SetLazyAnimation(EmptyAction);
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Must be matched by the unsubscribe in OnStop, or the handler stays attached after
            // the component stops.
            _reelEngineComponent.ReelAccelerated += WildsAddedAnimation;
        }

        protected override void OnStop()
        {
            base.OnStop();

            _animationPlayer.StopChannel(AnimationChannel);

            _reelEngineComponent.ReelAccelerated -= WildsAddedAnimation;
        }

        /// <summary>
        /// ReelAccelerated fires for every reel of every engine, but the animation starts only for
        /// reel 0 of engine 0, so it starts once per spin; for example engine 0, reel 2 returns at
        /// once.
        /// </summary>
        private void WildsAddedAnimation(EngineInfo engineInfo, int reel)
        {
            if (!FeaturesEventDto.IsFeatureAvailable("HappyLionWildsAddedFeatureSetId"))
                return;
            if (engineInfo.Index != 0 || reel != 0)
                return;

            var animation = FeaturesEventDto.GetAnimationById("HappyLionWildsAddedFeatureSetId", "HappyLionWildsAddedAnimationSetId");
            _animationPlayer.AddInChannel(AnimationChannel, animation);
            _animationPlayer.PlayChannel(AnimationChannel);
        }

        protected override AbstractIntervalAction BuildStartSpinAnimation()
        {
            // Steps run in order: disable the bottom panel if wilds are added, dispose the
            // previous win lines, then the base start-spin animation.
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            if (FeaturesEventDto.IsFeatureAvailable("HappyLionWildsAddedFeatureSetId"))
            {
                builder.Add(GetDisableBottomPanelAction());
            }

            builder.AddSetIfFeatureAvailable("Win Lines", "DisposeActions");
            builder.Add(base.BuildStartSpinAnimation());
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.AddSetIfFeatureAvailable("NudgingWildFeature", "Show Set");

            // The panel is re-enabled only on the first free-spins round, after it has been
            // disabled during the wilds-added start.
            if (CurrentResponse.Spin.WasFreeSpinsFirstRound)
            {
                builder.Add(GetEnableBottomPanelAction());
            }

            if (FeaturesEventDto.IsFeatureAvailable("CoinsGrabFeature"))
            {
                builder.Add(DisableBottomPanelByFeatureId(_eventBusService, "CoinsGrabFeature"));
            }
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The postponed mega win popup is requested before the coins grab intro, and then the
            // panel disabled after the reels stopped is enabled again.
            builder.Add(new FuncIntervalAction(() => _eventBusService.PublishSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent")));
            builder.AddSetIfFeatureAvailable("CoinsGrabFeature", "Intro Set");

            if (FeaturesEventDto.IsFeatureAvailable("CoinsGrabFeature"))
            {
                builder.Add(EnableBottomPanelByFeatureId(_eventBusService, "CoinsGrabFeature"));
            }

            return builder.Build();
        }

        /// <summary>
        /// Gives a series with nothing in it, so the transition it is registered for finishes at
        /// once.
        /// </summary>
        private AbstractIntervalAction EmptyAction()
        {
            return SeriesActionBuilder.CreateActionBuilder().Build();
        }
    }
}
