/*
 * Adds Game520 steps around the regular-spin stage animations built by the base cash-slot
 * component. While it runs, each reel stop queues and plays a per-reel coin-glow animation on one
 * private channel. The stop-request sequence first waits for that channel to go quiet.
 * Idle-to-request plays the coin-glow "End Set", and after the reels stop it waits for the
 * anticipation channel. Before win lines it plays either the coins-grab intro with the bottom
 * panel disabled or the expanding-wild start set, then asks for the postponed mega-win popup.
 * SetConfig must be called before the reel-stop handler or the idle-to-request builder runs.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Shared.Scene.FramedScene;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.ReelsData;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimation;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.StateMachine.GameStateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using Monosyne.Scene;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.Machines.Games.Game520.Slot.AnimationComponents
{
    public class GrandSumoCashSlotRegularSpinAnimationComponent : CashSlotRegularSpinAnimationComponent
    {
        #region Fields
        /// <summary>
        /// The reel-stop handler fills and plays this channel, and the stop-request sequence waits
        /// on it, so both must use this same key.
        /// </summary>
        private const string AnimationCoinGlowChannel = "AnimationCoinGlowChannel";
        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IReelEngineEvent _reelEngineComponent;
        /// <summary>
        /// Set only through SetConfig, not the constructor. BuildIdleToMakeRequestAnimation and the
        /// reel-stop handler read it directly, so a null value there throws NullReferenceException.
        /// </summary>
        private ISlotComponents520Configuration _configuration;
        #endregion


        public GrandSumoCashSlotRegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            PromotionsRepositoryComponent promotionsRepositoryComponent,
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusPublisher eventBusPublisher,
            ReelEngineComponent reelEngineComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, promotionsRepositoryComponent)
        {
            _eventBusPublisher = eventBusPublisher;
            // The "as" cast gives null when the reel engine component does not implement
            // IReelEngineEvent; the subscription in OnStart would then throw.
            _reelEngineComponent = reelEngineComponent as IReelEngineEvent;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        #region Methods

        public void SetConfig(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnStart()
        {
            // Paired with the removal in OnStop. Without that removal the handler would keep
            // firing after stop, and a second start would attach it twice, so each stopped reel
            // would queue its glow twice.
            _reelEngineComponent.ReelStopped += PlayReelAnticipationOnReelStopped;
            base.OnStart();
        }

        protected override void OnStop()
        {
            _reelEngineComponent.ReelStopped -= PlayReelAnticipationOnReelStopped;
            base.OnStop();
        }

        /// <summary>
        /// Runs in series: every coin glow queued by stopped reels must finish on the channel
        /// before the base stop-request sequence starts.
        /// </summary>
        protected override AbstractIntervalAction BuildMakeRequestToStopRegularSpinAnimation(
            SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            builder.Add(
                new WaitForChannelStopAction(AnimationCoinGlowChannel, _animationPlayer));
            builder.Add(base.BuildMakeRequestToStopRegularSpinAnimation(currentResponse, previousResponse));
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // The anticipation wait is added only when "AnticipationFeature" is among the
            // available features; the base after-stop animation always follows it.
            builder.AddActionIfFeatureAvailable(
                "AnticipationFeature",
                new WaitForChannelStopAction("AnticipationChannel", _animationPlayer));
            builder.Add(base.GetFeatureAnimationAfterReelsStop());

            return builder.Build();
        }

        protected override AbstractIntervalAction BuildIdleToMakeRequestAnimation()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // The coin-glow "End Set" is added only if the configured coin-glow feature is
            // available, and it runs before the base idle-to-request steps.
            builder.AddSetIfFeatureAvailable(_configuration.CoinGlowFeatureId, "End Set");
            builder.Add(base.BuildIdleToMakeRequestAnimation());
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The two branches exclude each other. With coins grab, the bottom panel and cheat
            // area are disabled and then the coins-grab "Intro Set" plays; only without it is the
            // expanding-wild "Start Set" added.
            if (FeaturesEventDto.IsFeatureAvailable("CoinsGrabFeature"))
            {
                builder.Add(new SeriesAction(
                    new RunCommandAction(
                            new DisableBottomPanelCommand(
                                MachinesEventAggregator.DisableBottomPanel,
                                MachinesEventAggregator.DisableCheatArea),
                            true),
                            FeaturesEventDto.GetAnimationById("CoinsGrabFeature", "Intro Set")));
            }
            else
            {
                builder.AddSetIfFeatureAvailable("ExpandingWildFeature", "Start Set");
            }

            // Added after whichever branch ran, so the postponed mega-win popup is requested only
            // once the feature intro or start set in this series has completed.
            builder.Add(
                new FuncIntervalAction(() =>
                {
                    _eventBusPublisher.PublishSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent");
                }, true));

            return builder.Build();
        }

        /// <summary>
        /// Replaces the base animation during general win lines with a zero-duration empty action,
        /// so nothing plays in that stage.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            return new EmptyIntervalAction(0);
            
        }

        #endregion

        #region Private

        /// <summary>
        /// Builds the set name by formatting the configured StartSetId with the reel index. With a
        /// format such as "Start Set {0}", reel 2 gives "Start Set 2". The animation is then queued
        /// on the coin-glow channel and the channel is played.
        /// </summary>
        private void PlayReelAnticipationOnReelStopped(EngineInfo engineInfo, int reelIndex)
        {
            var action = FeaturesEventDto.GetAnimationById(_configuration.CoinGlowFeatureId, string.Format(_configuration.StartSetId, reelIndex));
            _animationPlayer.AddInChannel(AnimationCoinGlowChannel, action);
            _animationPlayer.PlayChannel(AnimationCoinGlowChannel);
        }

        #endregion
    }
}
