/*
 * Adds Game520 coin-grab steps around the respin stage animations built by the base cash-slot
 * respin component. Chain, twinkle-icon, grand-jackpot-emphasize and gong animations all share one
 * named channel, and the sequences wait on that channel to finish. OnInitialize hooks the state
 * machine: game init plays the chain intro and the emphasize animation, and leaving make-request
 * disables the bottom panel when the gong is available. The end-respins-to-idle transition gets a
 * lazy action that requests the postponed mega-win popup. HandleEvent reacts to coin-grab popups
 * without consuming events. Feature ids come from the configuration given to SetConfig, which must
 * be set before any of these run.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Games.Game520.Slot;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.Data;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimation;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.Transitions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.StateMachine.GameStateMachine;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Machine;
using ReelsEngine.BaseGame.StateMachine.States;
using Monosyne.Scene;
using BRITEVEX.Machines.Slots.Games.Common.AnimationProgress;
using BRITEVEX.TextValueFormatter.Value;
using BRITEVEX.AnimationPlayer.Contracts;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.Machines.Games.Game520.Slot.AnimationComponents
{
    internal class GrandSumoCashSlotRespinAnimationComponent : CashSlotRespinAnimationComponent
    {
        #region Fields
        private readonly IEventBusPublisher _eventBusPublisher;
        /// <summary>
        /// Read by nearly every builder and handler here, so it must be assigned before
        /// initialization hooks fire.
        /// </summary>
        private ISlotComponents520Configuration _configuration;
        private readonly IChannelControllable _animationPlayer;
        /// <summary>
        /// The single channel for every animation this component plays. Each
        /// WaitForChannelStopAction on it waits for whatever has been queued there, whichever
        /// method queued it.
        /// </summary>
        private const string AnimationChannel = "GrandSummoCGAnimation";

        #endregion

        #region Constructors

        public GrandSumoCashSlotRespinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            MultiIndependentReelEngineEventSystemComponent engineComponent,
            IEventBusPublisher eventBusPublisher,
            AnimationPlayerComponent animationPlayerComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, engineComponent)
        {
            _eventBusPublisher = eventBusPublisher;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        #endregion

        #region Methods

        public void SetConfig(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            StateMachine.InitGame.Entered += OnGameInit;
            // Both subscriptions are removed in OnStop. The next statement casts the game state
            // machine to ExtendedRespinGameStateMachine<SpinResponseEx>, and any other type throws
            // InvalidCastException during initialization.
            StateMachine.MakeRequest.ParamedExited += CheckGongFeature;
            ((ExtendedRespinGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine).EndRespinsToIdle.SetLazyAnimation(EndRespinsToIdleAction);
        }

        protected override void OnStop()
        {
            StateMachine.InitGame.Entered -= OnGameInit;
            StateMachine.MakeRequest.ParamedExited -= CheckGongFeature;
            base.OnStop();
        }

        /// <summary>
        /// Order in the series: the coin-glow "End Set", then the start-icon "Anim Set" when that
        /// feature is available, then the base stop-to-begin-respins steps.
        /// </summary>
        protected override AbstractIntervalAction BuildStopToBeginRespinsAnimation(
            SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            builder.AddSetIfFeatureAvailable(_configuration.CoinGlowFeatureId, "End Set");

            if (FeaturesEventDto.IsFeatureAvailable(_configuration.GoinGrabStartIconAnimation))
            {
                builder.Add(FeaturesEventDto.GetAnimationById(_configuration.GoinGrabStartIconAnimation, "Anim Set"));
            }

            builder.Add(base.BuildStopToBeginRespinsAnimation(currentResponse, previousResponse));
            return builder.Build();
        }

        /// <summary>
        /// Both checks run for every event, and the event is always passed on to the base handler,
        /// so these are side effects only.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "ShowWinCoinGrabPopupEvent"))
            {
                _eventBusPublisher.PublishSimple("InternalSlot", "PersonalJackpots.CloseAllPopups");
            }

            if (SimpleEventWithId.TryGetSimpleEventData(e, "CloseMachinePopupEventId", out StringEventData data))
            {
                // The chain intro is replayed only when the closed popup is the welcome coin-grab
                // popup and the chain feature is available. It is queued on the shared channel and
                // played at once, outside any action sequence.
                if (data.Value == "ShowWelcomeCoinGrabPopupEvent" &&
                    FeaturesEventDto.IsFeatureAvailable(_configuration.ChainAnimation))
                {
                    var action = FeaturesEventDto.GetAnimationById(_configuration.ChainAnimation, "Intro Set");
                    _animationPlayer.AddInChannel(AnimationChannel, action);
                    _animationPlayer.PlayChannel(AnimationChannel);
                }
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// The chain, twinkle and emphasize sequences come first in both paths, and the rest is
        /// passed in order to RunWithDisabledBottomPanel. The grand-jackpot emphasize "End Set"
        /// falls back to a zero-duration empty action when that feature is unavailable.
        /// </summary>
        protected override AbstractIntervalAction BuildStopToEndRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            AbstractIntervalAction grandJackpotEmphasize = new EmptyIntervalAction(0);

            if (FeaturesEventDto.IsFeatureAvailable(_configuration.GrandJackpotEmphasize))
            {
                grandJackpotEmphasize =
                    FeaturesEventDto.GetAnimationById(_configuration.GrandJackpotEmphasize, "End Set");
            }

            // With coins grab, the coins-grab "End Set" and the emphasize end are followed by the
            // jackpot "Reset Set". Without it, the "Respin" "End Set" is used and no reset is
            // added.
            if (FeaturesEventDto.IsFeatureAvailable("CoinsGrabFeature"))
            {
                // JackpotFeatureId is inherited. When it is an empty string, a zero-duration empty
                // action replaces the reset animation.
                var coinsJackpot =
                    JackpotFeatureId == string.Empty
                        ? new EmptyIntervalAction(0)
                        : FeaturesEventDto.GetAnimationById(JackpotFeatureId, "Reset Set");

                return
                    RunWithDisabledBottomPanel(
                        CoinGrabChainAnimation(), 
                        CoinGrabTwinkIconAnimation(),
                        CoinGrabEmphasizeAnimation(),
                        FeaturesEventDto.GetAnimationById("CoinsGrabFeature", "End Set"),
                        grandJackpotEmphasize,
                        coinsJackpot);
            }

            return
                RunWithDisabledBottomPanel(
                    CoinGrabChainAnimation(), 
                    CoinGrabTwinkIconAnimation(),
                    CoinGrabEmphasizeAnimation(),
                    FeaturesEventDto.GetAnimationById("Respin", "End Set"), 
                    grandJackpotEmphasize);
        }

        /// <summary>
        /// The bottom-panel disable action is prepended only when the gong feature is available;
        /// the base before-stop animation always follows.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeReelsStop()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            if (FeaturesEventDto.IsFeatureAvailable(_configuration.GrandSumoGong))
            {
                builder.Add(GetDisableBottomPanelAction());
            }

            builder.Add(base.GetFeatureAnimationBeforeReelsStop());
            return builder.Build();
        }

        /// <summary>
        /// When the gong is available, an immediate stop first waits for the shared channel to
        /// finish, wrapped by RunWithDisabledBottomPanel, before the base stop steps.
        /// </summary>
        public override AbstractIntervalAction BuildImmediatelyStopToStopAnimation()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            if (FeaturesEventDto.IsFeatureAvailable(_configuration.GrandSumoGong))
            {
                builder.Add(RunWithDisabledBottomPanel(
                    new WaitForChannelStopAction(AnimationChannel, _animationPlayer)));
            }

            builder.Add(base.BuildImmediatelyStopToStopAnimation());
            return builder.Build();
        }

        /// <summary>
        /// Parallel builder. PlayGongAnimation runs now, while the action is being built, so the
        /// gong starts when this method is called, not when the result is run. The gong wait and
        /// the three coin-grab sequences then run side by side on the same channel.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            if (FeaturesEventDto.IsFeatureAvailable(_configuration.GrandSumoGong))
            {
                PlayGongAnimation();
                builder.Add(new WaitForChannelStopAction(AnimationChannel, _animationPlayer));
            }

            builder.AddActions(
                CoinGrabChainAnimation(),
                CoinGrabTwinkIconAnimation(),
                CoinGrabEmphasizeAnimation());

            return builder.Build();
        }

        /// <summary>
        /// Adding and playing are deferred into FuncIntervalActions, so the chain animation starts
        /// only when the series reaches it and not at build time. When the feature is unavailable,
        /// an empty series is returned.
        /// </summary>
        private AbstractIntervalAction CoinGrabChainAnimation()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            if (FeaturesEventDto.IsFeatureAvailable(_configuration.ChainAnimation))
            {
                var chainAnim = FeaturesEventDto.GetAnimationById(_configuration.ChainAnimation, "Anim Set");
                builder.Add(new FuncIntervalAction(() => _animationPlayer.AddInChannel(AnimationChannel, chainAnim), true));
                builder.Add(new FuncIntervalAction(() => _animationPlayer.PlayChannel(AnimationChannel), true));
                builder.Add(new WaitForChannelStopAction(AnimationChannel, _animationPlayer));
            }

            return builder.Build();
        }

        /// <summary>
        /// Same pattern as the chain sequence: queue, play, then wait on the shared channel, using
        /// the twinkle-icons "Anim Set".
        /// </summary>
        private AbstractIntervalAction CoinGrabTwinkIconAnimation()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            if (FeaturesEventDto.IsFeatureAvailable(_configuration.CoinsGrabTwinkIconsAnimation))
            {
                var animation = FeaturesEventDto.GetAnimationById(_configuration.CoinsGrabTwinkIconsAnimation, "Anim Set");
                builder.Add(new FuncIntervalAction(() => _animationPlayer.AddInChannel(AnimationChannel, animation), true));
                builder.Add(new FuncIntervalAction(() => _animationPlayer.PlayChannel(AnimationChannel), true));
                builder.Add(new WaitForChannelStopAction(AnimationChannel, _animationPlayer));
            }

            return builder.Build();
        }

        /// <summary>
        /// Uses the grand-jackpot emphasize "Anim Set"; the end-of-respins builder uses the same
        /// feature's "End Set".
        /// </summary>
        private AbstractIntervalAction CoinGrabEmphasizeAnimation()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            if (FeaturesEventDto.IsFeatureAvailable(_configuration.GrandJackpotEmphasize))
            {
                var emphasizeAnim = FeaturesEventDto.GetAnimationById(_configuration.GrandJackpotEmphasize, "Anim Set");
                builder.Add(new FuncIntervalAction(() => _animationPlayer.AddInChannel(AnimationChannel, emphasizeAnim), true));
                builder.Add(new FuncIntervalAction(() => _animationPlayer.PlayChannel(AnimationChannel), true));
                builder.Add(new WaitForChannelStopAction(AnimationChannel, _animationPlayer));
            }

            return builder.Build();
        }

        #endregion

        #region PrivateMethods

        /// <summary>
        /// On game init the chain intro and the emphasize animation are queued on the same channel,
        /// and play is called after each. Nothing waits here, because this is an event handler and
        /// not an action.
        /// </summary>
        private void OnGameInit()
        {
            if (FeaturesEventDto.IsFeatureAvailable(_configuration.ChainAnimation))
            {
                var action = FeaturesEventDto.GetAnimationById(_configuration.ChainAnimation, "Intro Set");
                _animationPlayer.AddInChannel(AnimationChannel, action);
                _animationPlayer.PlayChannel(AnimationChannel);
            }

            if (FeaturesEventDto.IsFeatureAvailable(_configuration.GrandJackpotEmphasize))
            {
                var action = FeaturesEventDto.GetAnimationById(_configuration.GrandJackpotEmphasize, "Anim Set");
                _animationPlayer.AddInChannel(AnimationChannel, action);
                _animationPlayer.PlayChannel(AnimationChannel);
            }
        }

        /// <summary>
        /// Re-checks gong availability itself, so it can be called without a check. The single gong
        /// animation is wrapped in a SeriesAction before being queued.
        /// </summary>
        private void PlayGongAnimation()
        {
            if (FeaturesEventDto.IsFeatureAvailable(_configuration.GrandSumoGong))
            {
                var grandsumoGong = new SeriesAction(
                    FeaturesEventDto.GetAnimationById(_configuration.GrandSumoGong, "Anim Set"));

                _animationPlayer.AddInChannel(AnimationChannel, grandsumoGong);
                _animationPlayer.PlayChannel(AnimationChannel);
            }
        }

        /// <summary>
        /// Given to EndRespinsToIdle as a lazy animation. It requests the same postponed mega-win
        /// popup that the regular-spin component requests before win lines.
        /// </summary>
        private AbstractIntervalAction EndRespinsToIdleAction()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            builder.Add(new FuncIntervalAction(() =>
            {
                _eventBusPublisher.PublishSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent");
            }, true));

            return builder.Build();
        }

        /// <summary>
        /// Runs on every exit from MakeRequest. The command is built with null arguments and
        /// executed at once, rather than queued as an action.
        /// </summary>
        private void CheckGongFeature(SpinResponseEx current, SpinResponseEx previous)
        {
            if (FeaturesEventDto.IsFeatureAvailable(_configuration.GrandSumoGong))
            {
                new DisableBottomPanelCommand(null, null).Execute();
            }
        }

        #endregion
    }
}
