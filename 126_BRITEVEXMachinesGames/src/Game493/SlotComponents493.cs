/*
 * Builds the component set for the slot game in namespace Game493 by overriding the two hooks of
 * MultiDefaultSlotWithFeatureManagerComponents. Register runs the inherited registration and then
 * replaces, removes, appends and aliases components, while Configure runs the inherited
 * configuration and then sets options on the registered components through typed callbacks. The
 * protected ProgressiveBarSegmentationId is set in the constructor and read in Configure, which
 * ties the chips progress bar to the total-bet segmentation component. Several
 * GrizzlyKingConstants tables go to more than one component, so editing one of them changes all of
 * its users at once.
 */
using System;
using BRITEVEX.Machines.Games.Game493.Anticipation;
using BRITEVEX.Machines.Games.Game493.AnimationComponents;
using BRITEVEX.Machines.Games.Game493.Balance;
using BRITEVEX.Machines.Games.Game493.BottomPanel;
using BRITEVEX.Machines.Games.Game493.CoinsGrab;
using BRITEVEX.Machines.Games.Game493.CoinsGrab.Popups;
using BRITEVEX.Machines.Games.Game493.FakeReels;
using BRITEVEX.Machines.Games.Game493.FlyIcons;
using BRITEVEX.Machines.Games.Game493.GameStateMachine;
using BRITEVEX.Machines.Games.Game493.Layout;
using BRITEVEX.Machines.Games.Game493.Map;
using BRITEVEX.Machines.Games.Game493.RepeatWin;
using BRITEVEX.Machines.Games.Game493.RespinFeature;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.AverageBet;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.ChipsProgressBar;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.PopupBuilder;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.ProgressMap;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.NInRow;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Sound;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.EventSystem;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsDrawIdChangeFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotWinAnticipation;
using BRITEVEX.Machines.Slots.Games.Common.Features.LastIconInRowAnticipation;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.Respin;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.RespinsSlot;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Games.Game493
{
    /// <summary>
    /// Adds no state beyond one id field and overrides only Register and Configure, and each
    /// override begins with the matching base call.
    /// </summary>
    internal class SlotComponents493 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Segmentation feature id read twice in Configure, once by ChipsProgressBarComponent and
        /// once in the id list given to SegmentationTotalBetComponent, so both components receive
        /// the same value.
        /// </summary>
        protected string ProgressiveBarSegmentationId;
        
        /// <summary>
        /// slotContext defaults to null and goes unchanged to the base constructor, and the
        /// segmentation id is assigned only after that constructor returns.
        /// </summary>
        public SlotComponents493(ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
            ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_493";
        }

        protected override void Register()
        {
            // The inherited registration comes first, so every Replace, Remove, Append and
            // SetAliases call below works on the set that the base leaves.
            base.Register();
            // BottomPanel
            Replace(typeof(DefaultBottomPanelComponent), typeof(GrizzlyKingBottomPanelComponent), false);
            SetAliases(typeof(DefaultBottomPanelComponent), new[] { typeof(IReelStateProvider) });
            // ReelsActions
            Replace(typeof(ReelsActionSourceComponent), typeof(CashSlotMultiReelsActionSourceComponent), false);
            Remove(typeof(MultiEngineReelsActionDataBuilderComponent));
            // FreeSpins
            InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(StartFreeSpinsPopupComponent));
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(CustomFreeSpinsIndicatorWithSingularComponent), false);
            Replace(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent), false);
            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(GrizzlyKingBackgroundComponent), false);
            // Features
            Remove(typeof(MultiEngineFeatureBuilderComponent));
            // IconReplacement
            Append(typeof(IconReplacementMultiEngineComponent));
            Append(typeof(IconMultiReelActionSourceComponent));
            // The lambda sets options on the replacement enumerator as it is registered. The same
            // GrizzlyKingSlotsContext is later given to the state machine, and the same
            // FastCashIconRegularIndexes to GrizzlyKingRepeatWinAmountFeatureSet, so these
            // components stay in step when the constants change.
            Replace<MultiEngineIconEnumeratorComponent, GrizzlyKingRepeatWinAmountMultiEngineIconEnumeratorComponent>(c =>
            {
                c.CashSlotsContext = GrizzlyKingConstants.GrizzlyKingSlotsContext;
                c.FastCashIconRegularIndexes = GrizzlyKingConstants.FastCashIconRegularIndexes;
                // A literal id, unlike the constant-table values above, so it has to be edited
                // here on its own.
                c.StickyIconId = 53;
            }, true);
            SetAliases(typeof(GrizzlyKingRepeatWinAmountMultiEngineIconEnumeratorComponent), new[] { typeof(IMultiEngineIconEnumerator) });
            // The aliases for the switcher are set further down, after this Replace, so they name
            // a type that is already registered.
            Replace(typeof(DefaultMultiEngineReelEngineComponent), typeof(CashSlotReelEngineSwitcherComponent), true);
            // GameStateMachine
            Replace(typeof(MultiEngineGameStateMachineWithFeatureManagerComponent), typeof(GrizzlyKingStateMachineComponent), true);
            // IconHandling
            SetAliases(typeof(CashSlotReelEngineSwitcherComponent), new[] { typeof(IMultiEngineSwitcher), typeof(MultiEngineReelEngineComponent), typeof(DefaultMultiEngineReelEngineComponent) });
            AppendAs(typeof(MultiIndependentReelEngineEventSystemComponent), typeof(BaseEngineEventSystemComponent));
            Append(typeof(CashSlotMultiReelDataBuilderSelectorComponent));
            // This replacement is aliased just below under the type it replaces, and Configure
            // later gives it icon comparer factories for engines 0 and 1.
            Replace(typeof(MultiEngineIconRenderObjectComponent), typeof(CashSlotMultiEngineIconRenderObjectComponent), true);
            // ReelsActions
            SetAliases(typeof(CashSlotMultiEngineIconRenderObjectComponent), new[] { typeof(MultiEngineIconRenderObjectComponent) });
            AppendAs(typeof(CashSlotIconMultiReelActionDataBuilderPassiveLogicComponent), typeof(IconMultiReelActionDataBuilderPassiveLogicComponent));
            AppendAs(typeof(CashSlotMultiReelActionDataBuilderPassiveLogicComponent), typeof(MultiReelActionDataBuilderPassiveLogicComponent));
            // Animations
            Append(typeof(GrizzlyKingRespinAnimationComponent));
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(GrizzlyKingFreeSpinsAnimationComponent), false);
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(GrizzlyKingRegularSpinAnimationComponent), false);
            // Registered as IAnalyzeResponse. Configure later gives this builder its feature sets
            // and the event names on which it analyzes.
            AppendAs(typeof(CashSlotFeatureBuilderComponent), typeof(IAnalyzeResponse));
            // FeatureBuilderComponent
            Append(typeof(GrizzlyKingAdditionalUiElementsComponent));
            // Registered with no options here, and Configure maps four popup event names to
            // command builders on it.
            Append(typeof(ShowPopupComponent));
            // Respins
            Append(typeof(RespinsRequestorComponent));
            Append(typeof(CashSlotUpdateCounterFeatureComponent));
            Replace(typeof(AutospinComponent), typeof(RespinAutospinComponent), false);
            // Lines
            Replace(typeof(ShowLinesComponent), typeof(CashSlotShowLinesComponent), false);
            Replace(typeof(HmbChainPriorityController), typeof(HmbChainPriorityFeatureStatesRespinController), false);
            // InRow
            Replace<MultiEngineNInRowPopupComponent, CashSlotMultiEngineNInRowPopupComponent>(c =>
            {
                // Set at registration through the lambda, so this popup component starts with
                // free-spin display turned off.
                c.ShowDuringFreeSpins = false;
            }, false);
            // BetService
            Replace(typeof(StubCompositeTotalBetComponent), typeof(CompositeTotalBetComponent), true);
            // FeatureBet
            AppendAs(typeof(ConstantsFeatureBetComponent), typeof(IFeatureBet));
            // WelcomeSounds
            Append(typeof(WelcomeSoundComponent));
            Append(typeof(CashSlotFreeSpinsSoundWithStatesComponent));
            Append(typeof(CashSlotAutoSpinsBackgroundSoundWithStatesComponent));
            // The emotion sounds, the postponed condition and the end-spin handler are all swapped
            // or added together, so they form one postponed-sound group.
            Replace(typeof(EmotionsGameComponent), typeof(AnteBetPostponedCustomEmotionSoundsComponent), false);
            Append(typeof(GrizzlyKingCashSlotSoundAnticipationComponent));
            AppendAs(typeof(GrizzlyKingCashSlotPostponedConditionComponent), typeof(PostponedConditionComponent));
            Replace(typeof(EndSpinCompositeEventHandlerComponent), typeof(PostponedCompositeEventHandlerComponent), false);
            Replace(typeof(BalanceComponent), typeof(GrizzlyKingBalanceComponent), false);
            Replace(typeof(StubBetRangeComponent), typeof(BetRangeComponent), true);
            // Registered as ITotalBetSegmentation. Configure gives it the progressive bar id and
            // sets ShouldSendEventImmediately to false.
            AppendAs(typeof(SegmentationTotalBetComponent), typeof(ITotalBetSegmentation));
            // Chips Progress Bar
            Append(typeof(ChipsProgressBarComponent));
            // ProgressMap
            Append(typeof(GrizzlyKingOpenProgressMapComponent));
            // GrizzlyKingOpenProgressMapComponent is appended before this component. Configure
            // sets WithOpenMapOnInit(false) here, so the map is not opened when it initializes.
            Append(typeof(ProgressMapComponent));
            Append(typeof(GrizzlyKingMapNextRewardComponent));
            Append(typeof(GrizzlyKingMapButtonSoundComponent));
            // PersonalJackpot
            Append(typeof(PersonalJackpotsComponent));
            // AverageBet
            Append(typeof(AverageBetPredictionComponent));
            // BonusGame
            AppendAs(typeof(BonusGamePostponedDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(BonusGameStorageComponent), typeof(IBonusGameStorage));
            AppendAs(typeof(BonusGameManagerComponent), typeof(IFeature));
            // Both reward components are registered under the same IBonusGameReward type, so a
            // bonus game award can draw on coins and respins alike.
            AppendAs(typeof(BonusGameCoinsRewardComponent), typeof(IBonusGameReward));
            AppendAs(typeof(BonusGameRespinsRewardComponent), typeof(IBonusGameReward));
            Append(typeof(StateMachineIdleResumeComponent));
        }

        protected override void Configure()
        {
            // The inherited configuration runs first. Each Configure<T> callback below then sets
            // options on the component for T, including types that come only from the base
            // registration, such as MultiEngineReelConfigComponent and
            // MultiEngineIconModelComponent.
            base.Configure();
            Configure<CashSlotFeatureBuilderComponent>(c =>
            {
                // Every feature set is built once here and passed together.
                // PersonalJackpotKeysByMachineId is used by both the coins grab and the jackpot
                // anticipation sets, as well as by the jackpot popup builder and
                // PersonalJackpotsComponent further down.
                c.WithFeatureSets(
                    new GrizzlyKingFlyIconsFeatureSet(),
                    new GrizzlyKingFlyIconsStartNotificationFeatureSet(), 
                    new GrizzlyKingRandomVoiceoverFeatureSet(),
                    new GrizzlyKingCoinsGrabFeatureSet(GrizzlyKingConstants.PersonalJackpotKeysByMachineId),
                    new GrizzlyKingRespinRepeatWinAmountFeatureSet(false),
                    new JackpotWinAnticipationFeatureSet(
                        GrizzlyKingConstants.JackpotAnticipationResourcePaths,
                        2,
                        2,
                        0,
                        BRITEVEX.GameNRE.Model.FeaturesType.GrizzlyKing,
                        GrizzlyKingConstants.PersonalJackpotKeysByMachineId,
                        "anticipators_holder",
                        false),
                    new CashSlotAnticipationFeatureSet(GrizzlyKingConstants.AnticipationConfigs, GrizzlyKingConstants.AnticipationGameFieldsGeometryList),
                    new GrizzlyKingRepeatWinAmountFeatureSet(2, GrizzlyKingConstants.FastCashIconRegularIndexes, GrizzlyKingConstants.FastCashIconIndexes),
                    new CashSlotWinLinesFeatureSet(2, GrizzlyKingConstants.FastCashIconIndexes, new int[0]),
                    new CashSlotRespinBackgroundSoundFeatureSet(
                        (new CashSlotSoundChangeConditionForStickyIcons(13u).SoundChangeCondition)
                    ),
                    new IconsDrawIdChangeFeatureSet(
                        GrizzlyKingConstants.DetectIconsIds,
                        GrizzlyKingConstants.ChangeIconIds,
                        "IconsDrawIdChangeFeature",
                        new IsIconOnWinLinesPredicate(),
                        null),
                    new IconAnimationFeatureSet(
                        GrizzlyKingConstants.DetectIconsIds,
                        new[] { 0 },
                        true,
                        new IsIconOnWinLinesPredicate(),
                        null),
                    new LastIconInRowAnticipationFeatureSet(
                        "slot/popups/lastIconInRowAnticipation/scene.object",
                        GrizzlyKingConstants.IconsRows,
                        false)
                    );
                // The builder matches these event names as plain strings, so they must be spelled
                // exactly as the events are raised, including the second one as it stands.
                c.WithAnalyzeOnEvents(new[] { "RebuildAllFeatures", "BonusGameAwardedWithRepinsEventId" });
            });
            Configure<CashSlotMultiReelActionDataBuilderPassiveLogicComponent>(c =>
            {
                c.Context = new CashSlotMultiReelActionDataBuilderContext(-1, new []{-1}, false, null);
            });
            // Reels
            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // Engines 0 and 1 share SlotParams and the same zero arguments and differ only in
                // WinLinesMapping, (1, 5) for engine 0 against (0, 0) for engine 1.
                c.AddEngineConfig(0, 0, 0, GrizzlyKingConstants.SlotParams, new WinLinesMapping(1, 5));
                c.AddEngineConfig(1, 0, 0, GrizzlyKingConstants.SlotParams, new WinLinesMapping(0, 0));
            });
            // GameStateMachine
            Configure<GrizzlyKingStateMachineComponent>(c =>
            {
                // Two CashSlotIconReplacer instances combine into one ComplexIconReplacer. The
                // respin pair with final argument 1 is listed before the regular-spin pair with
                // final argument 0.
                c.IconReplacer = new ComplexIconReplacer(
                    new CashSlotIconReplacer(
                        GrizzlyKingConstants.ReSpinTargetIconReplace, 
                        GrizzlyKingConstants.ReSpinSourceIconReplace, 
                        1),
                    new CashSlotIconReplacer(
                        GrizzlyKingConstants.RegularSpinTargetIconReplace, 
                        GrizzlyKingConstants.RegularSpinSourceIconReplace,
                        0)
                    );
                c.CashSlotsContext = GrizzlyKingConstants.GrizzlyKingSlotsContext;
                // Both the state machine and GrizzlyKingBottomPanelComponent set
                // UseLockControlManager to true.
                c.UseLockControlManager = true;
            });
            // IconFactory
            Configure<CashSlotMultiEngineIconRenderObjectComponent>(c =>
            {
                // Both engines get separate GroupIconComparerFactory instances built from the same
                // IconComparerInfos, which keeps their icon grouping identical.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(GrizzlyKingConstants.IconComparerInfos));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(GrizzlyKingConstants.IconComparerInfos));
            });
            // AnimIconFactory
            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                // The animated icon render object gets a comparer factory for engine 0 only, while
                // the static render object above gets one for both engines.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(GrizzlyKingConstants.IconComparerInfos));
            });
            // LayoutModel
            Configure<GrizzlyKingBackgroundComponent>(c =>
            {
                // The background component's states come from FreeSpinsElementsStateNames.
                c.SetStates(GrizzlyKingConstants.FreeSpinsElementsStateNames);
            });
            // WinPopups
            Configure<EndFreespinsPopupComponent>(c =>
            {
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
            });
            // The start and retrigger popups use separate builders with separate scene paths, and
            // the end popup above has a third.
            Configure<StartFreeSpinsPopupComponent>(c =>
            {
                c.SetStartPopupBuilder(new StartFreeSpinPopupBuilder("slot/popups/freespins/start.object")); 
                c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger.object"));
            });
            // ReelsEngine
            Configure<CashSlotReelEngineSwitcherComponent>(c =>
            {
                // The switcher gets a new CashSlotIsActiveDetector to decide activity.
                c.SetActivityDetector(new CashSlotIsActiveDetector());
            });
            // Animations
            Configure<GrizzlyKingRespinAnimationComponent>(c => { c.JackpotFeatureId = String.Empty; });
            Configure<GrizzlyKingRegularSpinAnimationComponent>(c => { c.JackpotFeatureId = String.Empty; });
            Configure<GrizzlyKingFreeSpinsAnimationComponent>(c => { c.JackpotFeatureId = String.Empty; });
            // SoundView
            Configure<MultiEngineIconModelComponent>(c =>
            {
                // The icon model factory takes a numeric argument and the SoundMapping table.
                c.SetIconModelFactory(new CashSlotMappedIconModelFactory(100, GrizzlyKingConstants.SoundMapping));
            });
            // ShowPopup
            Configure<ShowPopupComponent>(c =>
            {
                // Each event name maps to one command builder, four mappings in all. The jackpot
                // builder uses the same machine-id key table as PersonalJackpotsComponent.
                c.AddShowPopupCommandBuilder("ShowWelcomeCoinGrabPopupEvent",
                    new ShowCoinsGrabRepeatWinAmountPopupCommandBuilder("slot/popups/coinGrab/start.object"));
                c.AddShowPopupCommandBuilder("ShowWinCoinGrabPopupEvent",
                    new GrizzlyKingCoinGrabShowWinPopupCommandBuilder());
                c.AddShowPopupCommandBuilder(
                    "ReelsJackpotShowPopupEvent",
                    new PersonalJackpotShowPopupCommandBuilder(new SimpleRangeFormatContainer(),
                        GrizzlyKingConstants.PersonalJackpotKeysByMachineId)
                );
                c.AddShowPopupCommandBuilder(
                    "ShowGrandJackpotPopupEvent",
                    new CashSlotGrandJackpotShowWinPopupCommandBuilder("slot/popups/jackpotGrand/scene.object")
                );
            });
            // BottomPanel
            Configure<GrizzlyKingBottomPanelComponent>(c =>
            {
                // The presenter factory receives the names "Respin" and "CoinsGrabFeature" and an
                // empty second array.
                c.PresenterFactory = new GrizzlyKingBottomPanelPresenterFactory(new []{"Respin", "CoinsGrabFeature"}, new string[0]);
                c.UseLockControlManager = true;
            });
            // Chips Progress Bar
            Configure<ChipsProgressBarComponent>(c =>
            {
                // One progress bar entry, built from a config path and a resource tag.
                c.ProgressBarsInitData =  new InitArtEngineDto[] {
                    new InitArtEngineDto() 
                    {
                        ResourcePath = "ChipsProgressBar/ProgressBar_493/config/json/conf.json",
                        ResourceTag = "progressBar_493"        
                    }
                };
                // Takes the id set in the constructor, the same one passed to
                // SegmentationTotalBetComponent below.
                c.ProgressiveBarSegmentationId = ProgressiveBarSegmentationId;
            });
            // Progress Map
            Configure<ProgressMapComponent>(c =>
            {
                c.WithOpenMapOnInit(false);
            });
            // TotalBetSegmentationService
            Configure<SegmentationTotalBetComponent>(c =>
            {
                // Lists only the progressive bar id, so segmentation here covers just that one
                // feature.
                c.SetFeaturesIds(new[] { ProgressiveBarSegmentationId });
                c.ShouldSendEventImmediately = false;
            });
            // Personal Jackpot
            Configure<PersonalJackpotsComponent>(c =>
            {
                // The same key table is also given to the feature sets and the jackpot popup
                // builder above.
                c.KeysByMachineId = GrizzlyKingConstants.PersonalJackpotKeysByMachineId;
            });
            // Average Bet
            Configure<AverageBetPredictionComponent>(c =>
            {
                // Keeps the message, text and storage key names for average-bet prediction.
                c.MessageId = "chips.collecting.update.GrizzlyKing";
                c.AverageBetTextId = "txt_average_bet";
                c.SpinCountKey = "grizzlyKingSpinCounter";
                c.AverageBetKey = "grizzlyKingAverageBet";
                // Holds the same two strings as AverageBetKey and SpinCountKey above, so renaming
                // either key means editing this array as well.
                c.ChipsAverageBetKeys = new[]
                {
                    "grizzlyKingAverageBet",
                    "grizzlyKingSpinCounter"
                };
            });
        }
    }
}
