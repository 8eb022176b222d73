/*
 * Composes the animation series a cash-slot respin round plays at each state transition: entering
 * respins from idle, reel start and stop, recovery after init, and the end of respins. Most
 * builders wrap the base transition animation with feature sets that are added only when that
 * feature is available in FeaturesEventDto. Several builders dispatch a ManualWinAmountEvent
 * carrying the response's accumulated win amount. Bottom panel disable and enable actions bracket
 * jackpot popups and end-of-round sets. Activity messages on the event bus mark the external game
 * as started or playing.
 */
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Games.Game478.Slot.GameStateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game478.Slot.Animations
{
    internal class MightySilverDeluxeRespinAnimationComponent : CashSlotRespinAnimationComponent
    {
        /// <summary>
        /// Shared by the during-reels-start animation; BuildStopToEndRespinsAnimation creates its
        /// own instance instead.
        /// </summary>
        private readonly MightySilverDeluxeAnimationBuilder _animationBuilder;
        private readonly PersonalJackpotPopupAnimationComponent _jackpotPopupAnimationComponent;
        private readonly IEventBusService _eventBusService;

        public MightySilverDeluxeRespinAnimationComponent(PersonalJackpotPopupAnimationComponent jackpotPopupAnimationComponent, MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, MultiIndependentReelEngineEventSystemComponent engineComponent, IEventBusService eventBusService) 
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, engineComponent)
        {
            _eventBusService = eventBusService;
            _jackpotPopupAnimationComponent = jackpotPopupAnimationComponent;
            _animationBuilder = new MightySilverDeluxeAnimationBuilder();
        }

        protected override void OnInitialize()
        {
            // After the base setup, the idle-to-begin-respin transition gets
            // BuildIdleToBeginRespins as a lazy animation; the cast requires the game state
            // machine to be this extended type over SpinResponseEx and throws InvalidCastException
            // otherwise.
            base.OnInitialize();

            ((MightySilverDeluxeExtendedGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine).IdleToBeginRespin.SetLazyAnimation(BuildIdleToBeginRespins);
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeReelsStart()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            actionBuilder.Add(GetEnableBottomPanelAction());

            actionBuilder.AddSetIfFeatureAvailable("CoinsGrabFeature", "Intro Set");
            actionBuilder.AddSetIfFeatureAvailable("Fast Cash", "Anim Set");
            actionBuilder.AddSetIfFeatureAvailable("RepeatWin", "Update Set");

            // The amount is read when this builder runs, not when the event action plays, so the
            // event carries the value from the response that is current at build time.
            var manualBalanceWin = CurrentResponse.AllWins.AccumulatedWinAmount;
            actionBuilder.Add(new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new ManualWinAmountEvent(manualBalanceWin)));

            return actionBuilder.Build();
        }

        private AbstractIntervalAction BuildIdleToBeginRespins()
        {
            var compositeActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            compositeActionBuilder.AddSetIfFeatureAvailable("Fast Cash", "Anim Set");
            compositeActionBuilder.AddSetIfFeatureAvailable("RepeatWin", "Update Set");

            // Wrapping the publish in a FuncIntervalAction defers it until the series reaches this
            // step, after the Fast Cash and RepeatWin sets, instead of publishing while the
            // animation is being built.
            compositeActionBuilder.Add(new FuncIntervalAction(() => _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "ExternalGameCGStartedEvent")));

            return compositeActionBuilder.Build();
        }

        public override AbstractIntervalAction BuildImmediatelyStopToStopAnimation()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The anticipation set is placed before the base immediate-stop animation, so it
            // starts first.
            actionBuilder.AddSetIfFeatureAvailable("LastIconInRowAnticipationFeature", "Anim Set");
            actionBuilder.Add(base.BuildImmediatelyStopToStopAnimation());

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildStopToBeginRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The base begin-respins animation runs first; feature sets follow it.
            actionBuilder.Add(base.BuildStopToBeginRespinsAnimation(currentResponse, previousResponse));

            actionBuilder.AddSetIfFeatureAvailable("Fast Cash", "Anim Set");
            actionBuilder.AddSetIfFeatureAvailable("Fast Cash", "sound_anim");

            // RepeatWin "Update Set" goes in through GetAnimationById directly, without the
            // availability check used for the neighbouring sets.
            actionBuilder.Add(FeaturesEventDto.GetAnimationById("RepeatWin", "Update Set"));

            actionBuilder.AddSetIfFeatureAvailable("LastIconInRowAnticipationFeature", "Anim Set");

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            actionBuilder.Add(GetEnableBottomPanelAction());

            var manualBalanceWin = currentResponse.AllWins.AccumulatedWinAmount;
            actionBuilder.Add(new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new ManualWinAmountEvent(manualBalanceWin)));

            actionBuilder.AddSetIfFeatureAvailable("JackpotWinAnticipationFeature", "Show Set");
            actionBuilder.AddSetIfFeatureAvailable("LastIconInRowAnticipationFeature", "Anim Set");
            actionBuilder.AddSetIfFeatureAvailable("Fast Cash", "Anim Set");
            actionBuilder.AddSetIfFeatureAvailable("RepeatWin", "Update Set");

            // The popup receives an enable-panel action as its argument; another enable action at
            // the end of the series leaves the panel enabled once the base recovery animation
            // finishes.
            actionBuilder.Add(_jackpotPopupAnimationComponent.ShowJackpotPopupAnimation(GetEnableBottomPanelAction()));

            actionBuilder.Add(base.BuildInitToRespinsRecoveryAnimation(currentResponse, previousResponse));

            actionBuilder.Add(GetEnableBottomPanelAction());

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildStopToRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            actionBuilder.AddSetIfFeatureAvailable("LastIconInRowAnticipationFeature", "Anim Set");
            actionBuilder.Add(FeaturesEventDto.GetAnimationById("RepeatWin", "Update Set"));

            actionBuilder.Add(base.BuildStopToRespinsAnimation(currentResponse, previousResponse));

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildStopToEndRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var mightySilverDeluxeAnimationBuilder = new MightySilverDeluxeAnimationBuilder();
            // Computed once from the response passed in, at build time, and used below to decide
            // whether the sticky icon reset steps are added.
            var isRetriggeredWithStack = mightySilverDeluxeAnimationBuilder.IsRetriggeredWithStack(currentResponse);

            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            actionBuilder.AddSetIfFeatureAvailable("LastIconInRowAnticipationFeature", "Hide Set");
            actionBuilder.AddSetIfFeatureAvailable("JackpotWinAnticipationFeature", "Show Set");
            // A fixed 1500 delay separates showing the jackpot anticipation from the coin grab
            // update and RepeatWin reset.
            actionBuilder.Add(new DelayAction(1500));

            actionBuilder.AddSetIfFeatureAvailable("CoinsGrabFeature", "Update Set");
            actionBuilder.AddSetIfFeatureAvailable("RepeatWin", "Reset Set");

            actionBuilder.Add(GetDisableBottomPanelAction());

            actionBuilder.Add(_jackpotPopupAnimationComponent.ShowJackpotPopupAnimation(GetEnableBottomPanelAction()));

            actionBuilder.AddSetIfFeatureAvailable("JackpotWinAnticipationFeature", "end");

            var endRespinsToIdleAnimation = new EmptyIntervalAction(0);

            // Read here, before any sticky icon change, and dispatched as the last step so the
            // balance shows the round's total after the end sets.
            var manualBalanceWin = currentResponse.AllWins.AccumulatedWinAmount;

            // The coin grab end set runs with the bottom panel disabled; a zero-length empty
            // action is passed as the second argument.
            actionBuilder.Add(RunWithDisabledBottomPanel(FeaturesEventDto.GetAnimationById("CoinsGrabFeature", "End Set"), endRespinsToIdleAnimation));

            if (isRetriggeredWithStack)
            {
                actionBuilder.AddSetIfFeatureAvailable("MightySilverDeluxeStickyIconFeatureId", "ResetStickyIconsOnViewReel");

                // The modified response is computed at build time, but ResponseModifier.Modify
                // runs inside the FuncIntervalAction, so the response is changed, with ResetSticky
                // set, only when the series reaches this step, after the reset set.
                var modifiedResp = mightySilverDeluxeAnimationBuilder.RemoveStickyIconsFromViewReels(currentResponse);

                actionBuilder.Add(new FuncIntervalAction(() => ResponseModifier.Modify(modifiedResp, new ModifyResponseDto { ResetSticky = true })));
            }

            actionBuilder.Add(GetEnableBottomPanelAction());
            actionBuilder.Add(new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new ManualWinAmountEvent(manualBalanceWin)));

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildRespinsLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // The builder is parallel, so the jackpot anticipation show set runs alongside the
            // base line animation rather than before it.
            var actionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            actionBuilder.AddSetIfFeatureAvailable("JackpotWinAnticipationFeature", "Show Set");
            
            actionBuilder.Add(base.BuildRespinsLineAnimation(currentResponse, previousResponse));


            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The panel is disabled only when the jackpot anticipation feature is available;
            // otherwise a zero-length empty action takes its place. The CG playing event is
            // published in both cases.
            var disableBottomPanelAction = FeaturesEventDto.IsFeatureAvailable("JackpotWinAnticipationFeature")
                                               ? GetDisableBottomPanelAction()
                                               : new EmptyIntervalAction(0);

            actionBuilder.Add(disableBottomPanelAction);
            actionBuilder.Add(PublishCGPlayingEvent());

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringReelsStart()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            actionBuilder.AddSetIfFeatureAvailable("Fast Cash", "Anim Set");

            // Fast Cash plays first, then the shared builder's reel-start animation for the same
            // features.
            actionBuilder.Add(_animationBuilder.GetFeatureAnimationDuringReelsStart(FeaturesEventDto));

            return actionBuilder.Build();
        }

        /// <summary>
        /// Left empty, so nothing happens when the end-respins-to-idle transition finishes; the
        /// base implementation is not called.
        /// </summary>
        protected override void OnEndRespinsToIdleFinished()
        {
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeReelsStop()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The branch uses WinAmount: at 0 or below, for example 0, the accumulated win is
            // dispatched before the reels stop; above 0, for example 50, the sticky icon replace
            // set plays instead. The base before-stop animation follows in either case.
            if (CurrentResponse.WinAmount <= 0)
            {
                var manualBalanceWin = CurrentResponse.AllWins.AccumulatedWinAmount;
                actionBuilder.Add(new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new ManualWinAmountEvent(manualBalanceWin)));
            }
            else
            {
                actionBuilder.AddSetIfFeatureAvailable("MightySilverDeluxeStickyIconFeatureId", "ReplaceStickyIcon Set");
            }

            actionBuilder.Add(base.GetFeatureAnimationBeforeReelsStop());

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildMakeRequestToStopBeginRespinsAnimation(SpinResponseEx currentResponse,
                                                                                              SpinResponseEx previousResponse)
        {
            // The stop request when respins begin reuses this class's before-stop and after-stop
            // overrides, so the win event or sticky replace, the panel disable and the CG playing
            // publish also happen here, in series around the reel stop and stop of the spin sound.
            return new SeriesAction(GetFeatureAnimationBeforeReelsStop(), ReelsAnimationBuilderComponent.BuildReelsStopAnimation(ReelsStopAnimationDto),
                                    StopStartSpinSound(GetRegularSoundModel()), GetFeatureAnimationAfterReelsStop());
        }

        private AbstractIntervalAction PublishCGPlayingEvent()
        {
            // The message is published when the action plays, not when it is built.
            return new FuncIntervalAction(() => _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "ExternalGameCGPlayingEvent"));
        }
    }
}
