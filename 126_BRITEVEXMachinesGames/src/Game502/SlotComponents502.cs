/*
 * Assembles and tunes the component set of a two-engine cash-slot machine on top of an inherited
 * multi-engine, feature-manager base. Register first lets the base register its defaults, then
 * edits that set: inherited components are swapped for game-specific ones, new ones are appended
 * (some under an interface or base type), extra type aliases are attached, and a few are removed.
 * Configure also runs the base step first, then sets up the registered components from the
 * injected configuration object and from literal resource paths, service keys and event names.
 * Several values are shared by more than one component, such as the progressive-bar segmentation
 * id, the personal-jackpot key map and the chips-collecting message id, so changing one usually
 * means changing its peers.
 */
#region using directives

using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using SF.Common.Screen;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game502.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game502.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game502.Slot.Balance;
using BRITEVEX.Machines.Games.Game502.Slot.CgPopup;
using BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab;
using BRITEVEX.Machines.Games.Game502.Slot.Components;
using BRITEVEX.Machines.Games.Game502.Slot.FakeReels;
using BRITEVEX.Machines.Games.Game502.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game502.Slot.FastCashRepeatWin;
using BRITEVEX.Machines.Games.Game502.Slot.Icon;
using BRITEVEX.Machines.Games.Game502.Slot.JackpotWinAnticipation;
using BRITEVEX.Machines.Games.Game502.Slot.LastIconAnticipator;
using BRITEVEX.Machines.Games.Game502.Slot.Layout;
using BRITEVEX.Machines.Games.Game502.Slot.PowerUp;
using BRITEVEX.Machines.Games.Game502.Slot.RepeatWin;
using BRITEVEX.Machines.Games.Game502.Slot.RepeatWinIcons;
using BRITEVEX.Machines.Games.Game502.Slot.ReelActions;
using BRITEVEX.Machines.Games.Game502.Slot.RespinRepeatWin;
using BRITEVEX.Machines.Games.Game502.Slot.Sound;
using BRITEVEX.Machines.Games.Game502.Slot.Segmentation;
using BRITEVEX.Machines.Games.Game502.Slot.WinLines;
using BRITEVEX.Machines.Games.Game502.Slot.GameStateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.PopupBuilder;
using BRITEVEX.Machines.Slots.Components._Default.BalanceComponent;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using MultiEngineXInRowPopup = BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent;
using PopupXInRowPopup=BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.XInRowPopupComponent;
using MultiEngineNInRowPopup = BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineNInRowPopupComponent;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.RespinsSlot;
using BRITEVEX.Machines.Slots.Components.ScaleSettings;
using BRITEVEX.Machines.Slots.Components.StateMachine;
using BRITEVEX.Machines.Slots.Components.VolatileElements;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BonusGameFeature;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Balance;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ButtonOverlay;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.NInRow;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.EventSystem;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsDrawIdChangeFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.JoiningExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.WildAnimationOnPayLine;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Components.IconReplacement.Components;
using BRITEVEX.Machines.Slots.Components.Preloaders;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureDuplication.Component;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts.Slot;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Slot;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.Icons;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.Respin;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.RespinsSlot;
using BRITEVEX.Segmentation.API;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using startFreespins = BRITEVEX.Machines.Slots.Components.PopupsComponents.DefaultStartFreespinPopupComponent;
using endFreespinsPopup = BRITEVEX.Machines.Slots.Components.PopupsComponents.EndFreespinPopupComponent;


#endregion

namespace BRITEVEX.Machines.Games.Game502
{
    /// <summary>
    /// Overrides the Register and Configure steps of MultiDefaultSlotWithFeatureManagerComponents,
    /// and each override calls its base version before doing its own work.
    /// </summary>
    internal class SlotComponents502 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Game configuration supplied at construction and read by the FakeReels lambda in Register
        /// and by nearly every Configure step. It is stored as given, with no null check, so a
        /// missing value only surfaces when a lambda or helper dereferences it.
        /// </summary>
        private readonly ISlotComponents502Configuration _configuration;

        /// <summary>
        /// Hands the factory and slot context straight to the base constructor; only the
        /// configuration is kept by this class.
        /// </summary>
        public SlotComponents502(ComponentFactory controllerContext, SlotContext slotContext, ISlotComponents502Configuration configuration) 
            : base(controllerContext, slotContext)
        {
            _configuration = configuration;
        }
        
        protected override void Register()
        {
            // Must run first: many calls below replace, remove or alias types such as
            // DefaultBottomPanelComponent that this method never appends, so those types have to
            // be registered by the base already.
            base.Register();
            
            #region -----Common-----
            // Swaps the default bottom panel, three data-driven animation components and the reels
            // action source for game-specific versions; the respin animation has no inherited
            // counterpart here, so it is appended rather than replaced.
            Replace<DefaultBottomPanelComponent, SweetToothCashSlotFaceliftBottomPanelComponent>();
            // The using aliases at the top tell apart two classes both named XInRowPopupComponent:
            // the multi-engine one is appended here and also given the lobby popup type as an
            // alias.
            Append<MultiEngineXInRowPopup>().SetAliases(typeof(PopupXInRowPopup));
            Replace<DataDrivenFreeSpinsAnimationComponent, SweetToothFreeSpinsAnimationComponent>();
            Replace<DataDrivenScatterAnimationComponent, SweetToothScatterAnimationComponent>();
            Replace<DataDrivenRegularSpinAnimationComponent, SweetToothRegularSpinAnimationComponent>();
            Append<SweetToothRespinAnimationComponent>();
            Replace<ReelsActionSourceComponent, CashSlotMultiReelsActionSourceComponent>();
            
            // The multi-engine reels action data builder is dropped; the MultiEngine block later
            // appends two components in the roles
            // IconMultiReelActionDataBuilderPassiveLogicComponent and
            // MultiReelActionDataBuilderPassiveLogicComponent.
            Remove<MultiEngineReelsActionDataBuilderComponent>();
            // Appended under IAnalyzeResponse; its feature sets are supplied in
            // ConfigureFeatureBuilder, and the inherited MultiEngineFeatureBuilderComponent is
            // removed at the end of Register.
            AppendAs<CashSlotFeatureBuilderComponent, IAnalyzeResponse>();
            Append<CashSlotAdditionalUiElementsComponent>();
            
            // Appended here and given its fake-reel configs in ConfigureFakeReels.
            Append<FakeReelsConfiguratorComponent>();
            Append<IconMultiReelActionSourceComponent>();
            Append<SweetToothAdditionalUiElementsComponent>();
            #endregion


            #region -----FakeReels-----
            // The replacement enumerator is set up from the configuration in this lambda: the
            // cash-slots context also handed to the game state machine in
            // ConfigureGameStateMachine, the fast-cash regular icon indexes also passed to the
            // fast-cash repeat-win feature set, and the silver sticky icon id, followed by the
            // whole configuration object.
            Replace<MultiEngineIconEnumeratorComponent, SweetToothRepeatWinAmountMultiEngineIconEnumeratorComponent>(c =>
            {
                c.CashSlotsContext = _configuration.SweetToothSlotsContext;
                c.FastCashIconRegularIndexes = _configuration.FastCashIconRegularIndexes;
                c.StickyIconId = _configuration.SilverStickyIconId;
                c.AddConfiguration(_configuration);
            }, true);
            // Adds IMultiEngineIconEnumerator as an alias of the replacement type, alongside the
            // type it replaced.
            SetAliases(typeof(SweetToothRepeatWinAmountMultiEngineIconEnumeratorComponent), typeof (IMultiEngineIconEnumerator));
            #endregion


            #region -----MultiEngine-----
            Replace<DefaultMultiEngineReelEngineComponent, CashSlotReelEngineSwitcherComponent>(true);
            Replace<MultiEngineGameStateMachineWithFeatureManagerComponent, SweetToothGameStateMachineComponent>(true);
            // The engine switcher gets three aliases: IMultiEngineSwitcher,
            // MultiEngineReelEngineComponent and DefaultMultiEngineReelEngineComponent, the last
            // being the type it replaced two lines above.
            SetAliases(typeof(CashSlotReelEngineSwitcherComponent), typeof(IMultiEngineSwitcher), typeof(MultiEngineReelEngineComponent), typeof(DefaultMultiEngineReelEngineComponent));
            // The independent reel engine event system is appended in the role of
            // BaseEngineEventSystemComponent.
            AppendAs<MultiIndependentReelEngineEventSystemComponent, BaseEngineEventSystemComponent>();

            Append<CashSlotMultiReelDataBuilderSelectorComponent>();
            
            // This stub is replaced with a full component, as is StubBetRangeComponent further
            // down; both calls pass true.
            Replace<StubCompositeTotalBetComponent, CompositeTotalBetComponent>(true);
            
            // Feature bets are provided by ConstantsFeatureBetComponent through the IFeatureBet
            // interface.
            AppendAs<ConstantsFeatureBetComponent, IFeatureBet>();
            
            // Background and welcome sounds are appended here; the background sound component gets
            // its sound config and a fixed resource path in Configure.
            Append<SweetToothBackgroundSoundComponent>();
            Append<WelcomeSoundComponent>();
            Replace<EmotionsGameComponent, AnteBetPostponedCustomEmotionSoundsComponent>();
            
            Append<IconReplacementMultiEngineComponent>();
            // Replaced with true and then aliased back to the replaced
            // MultiEngineIconRenderObjectComponent type; ConfigureIconRenderObject later sets its
            // icon comparer factories for indexes 0 and 1.
            Replace<MultiEngineIconRenderObjectComponent, CashSlotMultiEngineIconRenderObjectComponent>(true);
            SetAliases(typeof(CashSlotMultiEngineIconRenderObjectComponent), typeof(MultiEngineIconRenderObjectComponent));

            // Two reel action data builders are appended, each in the role of a passive-logic base
            // type; the cash-slot one gets its context and range formatting in Configure.
            AppendAs<SweetToothReelsActionDataBuilderComponent, IconMultiReelActionDataBuilderPassiveLogicComponent>();
            AppendAs<CashSlotMultiReelActionDataBuilderPassiveLogicComponent, MultiReelActionDataBuilderPassiveLogicComponent>();

            // The two free-spins popups are inserted in place of the types named by the
            // startFreespins and endFreespinsPopup using aliases; the start popup is set up in
            // ConfigureStartFreeSpinsPopup and the end popup's builder and formatter in Configure.
            InsertInsteadOf<startFreespins, SweetToothStartFreeSpinsPopupComponent>();
            Replace<MultiEngineFreeSpinsBackgroundComponent, SweetToothBackgroundComponent>();
            InsertInsteadOf<endFreespinsPopup, EndFreespinsPopupComponent>();
            Replace<FreeSpinsIndicatorComponent, SweetToothFreeSpinsIndicatorComponent>();
            
            // PersonalJackpotsComponent and the jackpot popup builder registered on
            // ShowPopupComponent both receive PersonalJackpotKeysByMachineId in Configure, so they
            // stay keyed the same way.
            Append<PersonalJackpotsComponent>();
            Append<PersonalJackpotPopupAnimationComponent>();
            Append<ShowPopupComponent>();
            Append<SweetToothInfoBoardComponent>();
            Append<RespinsRequestorComponent>();
            Append<CashSlotUpdateCounterFeatureComponent>();
            Replace<AutospinComponent, RespinAutospinComponent>();
            Replace<ShowLinesComponent, CashSlotShowLinesComponent>();
            Replace<HmbChainPriorityController, HmbChainPriorityFeatureStatesRespinController>();
            // ShowDuringFreeSpins is set false on this replacement, and Configure sets the same
            // flag false on the appended XInRow popup, so both row popups share that setting.
            Replace<MultiEngineNInRowPopup, CashSlotMultiEngineNInRowPopupComponent>(c =>
            {
                c.ShowDuringFreeSpins = false;
            });
            // The cash-slot postponed condition is appended under PostponedConditionComponent, and
            // end-spin event handling is replaced by the postponed composite handler on the next
            // line.
            AppendAs<CashSlotPostponedConditionComponent, PostponedConditionComponent>();
            Replace<EndSpinCompositeEventHandlerComponent, PostponedCompositePanelessEventHandlerComponent>();
            Replace<BalanceComponent, CashSlotsBalanceComponent>();
            // The segmentation total bet component and the progressive locker appended two lines
            // below are both configured with ProgressiveBarSegmentationId.
            AppendAs<SegmentationTotalBetComponent, ITotalBetSegmentation>();
            Replace<StubBetRangeComponent, BetRangeComponent>(true);
            AppendAs<SweetToothSegmentationTotalBetProgressiveLocker, IProgressiveLock>();
            // Map progress, mission progress and average-bet prediction are all given the same
            // chips-collecting message id literal in Configure.
            Append<SweetToothMapProgressComponent>();
            Append<SweetToothMissionProgressComponent>();
            Append<SweetToothAverageBetPredictionComponent>();
            Append<SweetToothBalanceUpdaterComponent>();
            Append<SweetToothCoinGrabMiniBoardComponent>();
            
            // Removes whatever IIgnoreBonusGame the base registered before the bonus components
            // are added; the only IIgnoreBonusGame appended afterwards in this block is
            // StartExternalBonusGameComponent.
            Remove<IIgnoreBonusGame>();
            // Three detectors are appended as IBonusGameDetector in this block: this slot-start
            // detector, the postponed detector and the remote detector.
            AppendAs<BonusGameSlotStartDetectorComponent, IBonusGameDetector>();
            AppendAs<BonusGameStorageComponent, IBonusGameStorage>();
            // Joins as an IFeature; Configure sets StartBonusGameAfterLastEnd false on it and sets
            // UseBonusManager true on StartExternalBonusGameComponent.
            AppendAs<BonusGameManagerComponent, IFeature>();
            AppendAs<BonusGamePostponedDetectorComponent, IBonusGameDetector>();  
            AppendAs<SweetToothBonusGameRespinsRewardComponent, IBonusGameReward>();
            AppendAs<StartExternalBonusGameComponent, IIgnoreBonusGame>();
            AppendAs<RemoteBonusGameDetectorComponent, IBonusGameDetector>();
            Append<SweetToothManualBonusGameComponent>();
            
            Append<StateMachineIdleResumeComponent>();
            
            // Removed only after the cash-slot feature builder was appended in the Common block.
            Remove<MultiEngineFeatureBuilderComponent>();
            Append<SweetToothPowerUpComponent>();
            #endregion
        }

        protected override void Configure()
        {
            base.Configure();
            
            // Only two aspect types are tuned: LowLongScreen16x9 gets landscape, portrait,
            // padding, bonus, wide and per-reel-count factors, while LongScreen21x9 only sets its
            // left padding, to the same 1.05 used for 16x9.
            Configure<ScreenScaleSettingsComponent>(c =>
            {
                c.SetSettingsByAspectType(AspectType.LowLongScreen16x9)
                    .WithDefaultLandscape(0.85f)
                    .WithLeftPadding(1.05f)
                    .WithTopPadding(0.95f)
                    .WithDefaultPortrait(0.815f)
                    .WithBonus(0.8333333f)
                    .WithWide(0.86f)
                    .WithFourReels(0.90f)
                    .WithEightReels(0.95f)
                    .WithTenReels(0.955f);


                c.SetSettingsByAspectType(AspectType.LongScreen21x9)
                    .WithLeftPadding(1.05f);
            });
            
            Configure<CashSlotFeatureBuilderComponent>(ConfigureFeatureBuilder);

            Configure<BonusGameManagerComponent>(c =>
            {
                c.StartBonusGameAfterLastEnd = false;
            });
            
            // UseLockControlManager is set true here for GameStateMachineComponent and again in
            // ConfigureGameStateMachine for the replacement state machine component.
            Configure<GameStateMachineComponent>(c =>
            {
                c.UseLockControlManager = true;
            });
            
            // External bonus games go through the bonus manager and resume when a bonus is
            // recovered.
            Configure<StartExternalBonusGameComponent>(c =>
            {
                c.UseBonusManager = true;
                c.ResumeOnBonusRecovery = true;
            });
            
            Configure<SweetToothManualBonusGameComponent>(ConfigureManualBonusGame);


            Configure<BonusGameSlotStartDetectorComponent>(c =>
            {
                // These four bonus game type names are fixed literals, unlike
                // ConfigureManualBonusGame, which takes its types from the configuration;
                // LaunchMode is set to BonusLaunchModes.Event.
                c.SetBonusGameTypes("SweetToothFactoryMissionSelectorWheel", "SweetToothFactoryFinalWheel", "SweetToothFactoryCoinGrab", "SweetToothFactoryLastCoinGrab");
                c.LaunchMode = BonusLaunchModes.Event;
            });
            
            Configure<SweetToothScatterAnimationComponent>(ConfigureScatterAnimation);
            Configure<SweetToothRegularSpinAnimationComponent>(ConfigureRegularSpinAnimation);
            Configure<SweetToothFreeSpinsAnimationComponent>(ConfigureFreeSpinsAnimation);
            Configure<SweetToothRespinAnimationComponent>(ConfigureRespinAnimation);
            Configure<CashSlotMultiEngineIconRenderObjectComponent>(ConfigureIconRenderObject);
            Configure<MultiEngineAnimIconRenderObjectComponent>(ConfigureAnimIconRenderObject);
            Configure<CashSlotMultiReelActionDataBuilderPassiveLogicComponent>(c =>
            {
                // The builder context is created from -1, a one-element array holding -1, and
                // false, and ranges are formatted with a ShortRangeFormatContainer.
                c.Context = new CashSlotMultiReelActionDataBuilderContext(-1, new []{-1}, false);
                c.SetRangeFormatContainer(new ShortRangeFormatContainer());
            });
            
            Configure<SweetToothFreeSpinsIndicatorComponent>(ConfigureFreeSpinsIndicator);
            Configure<SweetToothStartFreeSpinsPopupComponent>(ConfigureStartFreeSpinsPopup);
            
            Configure<SegmentationTotalBetComponent>(ConfigureSegmentationTotalBet);
            Configure<SweetToothSegmentationTotalBetProgressiveLocker>(ConfigureProgressiveLocker);
            Configure<SweetToothMapProgressComponent>(ConfigureMapProgress);
            Configure<SweetToothMissionProgressComponent>(ConfigureMissionProgress);
            Configure<SweetToothCoinGrabMiniBoardComponent>(ConfigureCoinGrabMiniBoard);
            Configure<SweetToothBackgroundComponent>(ConfigureBackground);
            Configure<MultiEngineReelConfigComponent>(ConfigureReelConfig);
            Configure<SweetToothGameStateMachineComponent>(ConfigureGameStateMachine);
            Configure<FakeReelsConfiguratorComponent>(ConfigureFakeReels) ;
            Configure<CashSlotReelEngineSwitcherComponent>(c =>
            {
                c.SetActivityDetector(new CashSlotIsActiveDetector());
            });
            
            Configure<EndFreespinsPopupComponent>(c =>
            {
                // The end popup is built from a fixed resource path, and its win value is
                // formatted with SimpleDigitRangeFormatter.
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.SetWinValueFormatter(new SimpleDigitRangeFormatter());
            });


            Configure<MultiEngineIconModelComponent>(c =>
            {
                // MaxIconsCount feeds both the component's MaxIconCount and the
                // SymbolIconModelFactory, so the two limits are equal; change them together.
                c.MaxIconCount = _configuration.MaxIconsCount;
                c.SetIconModelFactory(new SymbolIconModelFactory(_configuration.MaxIconsCount));
            });
            
            Configure<SweetToothCashSlotFaceliftBottomPanelComponent>(c =>
            {
                // The presenter factory receives two feature names, Respin and CoinsGrabFeature,
                // and an empty second array.
                c.PresenterFactory = new SweetToothBottomPanelPresenterFactory(new []
                {
                    "Respin", "CoinsGrabFeature"
                },
                new string[] {});
            });

            Configure<SweetToothBackgroundSoundComponent>(c =>
            {
                // The sound configuration comes from the configuration object, while the sound
                // resource path is a fixed literal.
                c.SetConfiguration(_configuration.GetCustomSoundConfig());
                c.SetResourcePath("slot/sounds/sounds.object");
            });
            
            Configure<PersonalJackpotsComponent>(c =>
            {
                c.KeysByMachineId = _configuration.PersonalJackpotKeysByMachineId;
                c.SetFormatter(new ZeroAsEmptyStringFormatter());
            });
            Configure<PersonalJackpotPopupAnimationComponent>(c =>
            {
                c.ShouldJackpotsBeOrderedDescending = true;
            });
            // Maps four event names to popup command builders: the welcome and retrigger coin grab
            // popups, the coin grab win popup with a simple range format container, and the reels
            // jackpot popup, which shares the jackpot key map with PersonalJackpotsComponent. The
            // event names are plain strings, so they only match events raised under exactly these
            // names.
            Configure<ShowPopupComponent>(c =>
            {
                c.AddShowPopupCommandBuilder("ShowWelcomeCoinGrabPopupEvent",
                    new SweetToothCGWinPopup(_configuration.WelcomeCoinGrabPopupPath));
                c.AddShowPopupCommandBuilder("ShowRetriggerCoinGrabPopupEvent",
                    new SimplePopupCommandBuilder(_configuration.Welcome15ThCoinGrabPopupPath));
                c.AddShowPopupCommandBuilder("ShowWinCoinGrabPopupEvent",
                    new CashSlotCoinGrabShowWinPopupCommandBuilder(new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer), _configuration.WinCoinGrabPopupPath));
                c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent",
                    new PersonalJackpotShowPopupCommandBuilder(new SimpleRangeFormatContainer(), _configuration.PersonalJackpotKeysByMachineId));
            });

            Configure<SweetToothInfoBoardComponent>(c =>
            {
                c.Configuration = _configuration;
            });

            Configure<MultiEngineXInRowPopup>(c=>
            {
                c.ShowDuringFreeSpins = false;
            });
            
            // MessageId is the same literal used by map and mission progress, and
            // ChipsAverageBetKeys holds exactly the AverageBetKey and SpinCountKey values, so
            // renaming either key means editing it in two places here.
            Configure<SweetToothAverageBetPredictionComponent>(c =>
            {
                c.Configuration = _configuration;
                c.MessageId = "chips.collecting.update.SweetToothFactory";
                c.AverageBetTextId = "txt_average_bet";
                c.SpinCountKey = "sweetToothFactorySpinCounter";
                c.AverageBetKey = "sweetToothFactoryAverageBet";
                c.ChipsAverageBetKeys = new[] {"sweetToothFactoryAverageBet", "sweetToothFactorySpinCounter"};
                c.SetFormatContainer(new RangeFormatContainer(RangeFormatterInfoPresets.OneDigitNoRoundingRangeFormatterInfos)); 
            });
            
            Configure<SweetToothPowerUpComponent>(c =>
            {
                c.AddConfiguration(_configuration);
            });
        }

        #region Features
        
        /// <summary>
        /// Builds the repeat-win feature set from the configured feature id and max indicator
        /// count, plus four entries read from RepeatWinFeatureData by string key; the keys are read
        /// by indexer with no fallback.
        /// </summary>
        private FeatureSetBaseCore GetRepeatWinFeatureSet()
        {
            return new SweetToothRepeatWinFeatureSet(_configuration.RepeatWinFeatureId,
                _configuration.RepeatWinFeatureData["RepeatWinFeatureAssetName"],
                _configuration.RepeatWinFeatureData["RepeatWinIndicatorStateNamePattern"],
                _configuration.RepeatWinFeatureData["RepeatWinAmountNamePattern"],
                _configuration.RepeatWinMaxIndicators, _configuration.RepeatWinFeatureData["WildBellSound"]);
        }

        #endregion


        /// <summary>
        /// Gives the cash-slot feature builder its feature sets, then names the events that trigger
        /// another analysis.
        /// </summary>
        private void ConfigureFeatureBuilder(CashSlotFeatureBuilderComponent c)
        {


            // Eleven feature sets are passed in one array. The jackpot anticipation set uses the
            // minor, major and grand jackpot ids with FeaturesType.RESPIN, the same win type the
            // start free-spins predicate checks. The fast-cash set reuses the
            // FastCashIconRegularIndexes given to the icon enumerator in Register, and the
            // repeat-win set comes from GetRepeatWinFeatureSet.
            c.WithFeatureSets(new FeatureSetBaseCore[]
            {
                new SweetToothJackpotWinAnticipationFeatureSet(_configuration.JackpotAnticipationResourcePaths,
                    _configuration.MaxJackpotRestoringItems,
                    _configuration.MinorJackpotId,
                    _configuration.MajorJackpotId,
                    _configuration.GrandJackpotId,
                    FeaturesType.RESPIN),

                new SweetToothCoinsGrabFeatureSet(false),
                new SweetToothRespinRepeatWinAmountFeatureSet(false),
                new SweetToothFastCashRepeatWinAmountFeatureSet(2, _configuration.FastCashIconRegularIndexes, _configuration.FastCashIconIndexes),
                    
                new SweetToothCashSlotRespinBackgroundSoundFeatureSet(
                    new CashSlotSoundChangeConditionForStickyIcons(13).SoundChangeCondition
                    ),
                new IconsDrawIdChangeFeatureSet(_configuration.DetectIconsIds, _configuration.ChangeIconIds),
                new MultiEngineWinLineCombinationFeatureSet(_configuration.WinLinesMapping, _configuration.SpecialIconsWithSounds, 1,
                        new IgnoreNoSpecialZeroWinLineFilter()),
                    
                GetRepeatWinFeatureSet(),
                new SweetToothRepeatWinIconsFeatureSet(_configuration),
                new WildAnimationOnPayLineFeatureSet(_configuration.IconsOnGeneralWinLine, new SweetToothWildIconsCombinationFilter(_configuration.IconsOnGeneralWinLine)),
                new SweetToothLastIconInRowAnticipationFeatureSet("slot/popups/lastIconInRowAnticipation/scene.object", _configuration.IconsRows)
            });

          
            // The two event names are matched as literal strings, so they must stay identical to
            // the names under which those events are raised.
            c.WithAnalyzeOnEvents("RebuildAllFeatures", "BonusGameAwardedWithRepinsEventId"); 
        }
        
        private void ConfigureManualBonusGame(SweetToothManualBonusGameComponent c)
        {
            // Manual bonus games take their types from the configuration, separate from the four
            // literal types given to the slot-start detector.
            c.BonusGameTypes = _configuration.BonusGameMessageTypes;
        }
        /// <summary>
        /// The scatter, regular-spin and free-spins animation helpers only hand over the whole
        /// configuration object.
        /// </summary>
        private void ConfigureScatterAnimation(SweetToothScatterAnimationComponent c)
        {
             c.AddConfiguration(_configuration);
        }
        private void ConfigureRegularSpinAnimation(SweetToothRegularSpinAnimationComponent c)
        {
            c.AddConfiguration(_configuration);
        }
        private void ConfigureFreeSpinsAnimation(SweetToothFreeSpinsAnimationComponent c)
        {
            c.AddConfiguration(_configuration);
        }
        /// <summary>
        /// The respin animation differs from the other three: JackpotFeatureId is set to
        /// string.Empty before the configuration is added.
        /// </summary>
        private void ConfigureRespinAnimation(SweetToothRespinAnimationComponent c)
        {
            c.JackpotFeatureId = string.Empty;
            c.AddConfiguration(_configuration);
        }
        /// <summary>
        /// Comparer factories are set for indexes 0 and 1, the same values passed first to the two
        /// AddEngineConfig calls; each index gets its own GroupIconComparerFactory built over the
        /// same IconComparerInfos.
        /// </summary>
        private void ConfigureIconRenderObject(CashSlotMultiEngineIconRenderObjectComponent c)
        {
            c.SetIconComparerFactory(0,
                new GroupIconComparerFactory(_configuration.IconComparerInfos));
            c.SetIconComparerFactory(1,
                new GroupIconComparerFactory(_configuration.IconComparerInfos));
        }

        /// <summary>
        /// The animated icon render object gets a factory for index 0 only, unlike the icon render
        /// object, which also covers index 1.
        /// </summary>
        private void ConfigureAnimIconRenderObject(MultiEngineAnimIconRenderObjectComponent c)
        {
            c.SetIconComparerFactory(0,
                new GroupIconComparerFactory(_configuration.IconComparerInfos));
        }
        private void ConfigureFreeSpinsIndicator(SweetToothFreeSpinsIndicatorComponent c)
        {
             // Both counter text node ids come from the configuration.
             c.FreeSpinIndicatorLeftNodeId = _configuration.FreeSpinsCounterTextLeftNodeId;
                c.FreeSpinIndicatorRightNodeId = _configuration.FreeSpinsCounterTextRightNodeId;
        }
        private void ConfigureStartFreeSpinsPopup(SweetToothStartFreeSpinsPopupComponent c)
        {
            // The popup is shown unless some trigger has WinType RESPIN and TriggerType "ICON".
            // For example, triggers [RESPIN/"ICON"] make Any true and hide the popup;
            // [RESPIN/"SCATTER"] or an empty list make Any false and show it. The start and
            // additional builders get identical arguments but are separate instances.
            c.SetShowPopupPredicate(current => !current.FeaturesTrigger.Any(x => x.WinType == FeaturesType.RESPIN && x.TriggerType == "ICON"))
                 .SetStartPopupBuilder(new SweetToothStartFreeSpinPopupBuilder("slot/popups/freespins/start.object",
                     new RangeFormatContainer(RangeFormatterInfoPresets.OneDigitNoRoundingRangeFormatterInfos), _configuration))
                 .SetAdditionalPopupBuilder(new SweetToothStartFreeSpinPopupBuilder("slot/popups/freespins/start.object",
                     new RangeFormatContainer(RangeFormatterInfoPresets.OneDigitNoRoundingRangeFormatterInfos), _configuration));
        }
        private void ConfigureSegmentationTotalBet(SegmentationTotalBetComponent c)
        {
            // Events are not sent immediately, and the single feature id is
            // ProgressiveBarSegmentationId, the same value ConfigureProgressiveLocker assigns to
            // the locker.
            c.ShouldSendEventImmediately = false;
            c.SetFeaturesIds(new[] {_configuration.ProgressiveBarSegmentationId});
        }
        private void ConfigureProgressiveLocker(SweetToothSegmentationTotalBetProgressiveLocker c)
        {
            // The locker uses default ProgressiveLockerSettings and unlocks the progressive on
            // touch.
            c.ProgressiveBarSegmentationId = _configuration.ProgressiveBarSegmentationId;
            c.LockerSettings = new ProgressiveLockerSettings();
            c.IsProgressiveUnlockOnTouch = true;
        }
        private void ConfigureMapProgress(SweetToothMapProgressComponent c)
        {
                // ProgressServiceKeys contains only the value set as ProgressionKey, and the
                // message id is the shared chips-collecting literal.
                c.AddConfiguration(_configuration);
                c.ProgressionMessageId = "chips.collecting.update.SweetToothFactory";
                c.ProgressionKey = "sweetToothFactoryMainProgress";
                c.ProgressServiceKeys = new[] {"sweetToothFactoryMainProgress"};
        }
        private void ConfigureMissionProgress(SweetToothMissionProgressComponent c)
        {
            // Both message ids are the same chips-collecting literal; MissionServiceKeys holds the
            // three keys set above plus a fourth, the rewarded-count key, which has no property of
            // its own here.
            c.AddConfiguration(_configuration);
            c.MissionMessageId = "chips.collecting.update.SweetToothFactory";
            c.MissionProgressMessageId = "chips.collecting.update.SweetToothFactory";
            c.MissionKey = "sweetToothFactoryCurrentMission";
            c.MissionSpinsCountKey = "sweetToothFactoryMissionSpinsCount";
            c.MissionProgressKey = "sweetToothFactoryMissionProgress";
            c.MissionServiceKeys = new[]{"sweetToothFactoryCurrentMission", "sweetToothFactoryMissionSpinsCount", "sweetToothFactoryMissionProgress", "sweetToothFactoryCurrentMissionRewardedCount" };
        }
        private void ConfigureCoinGrabMiniBoard(SweetToothCoinGrabMiniBoardComponent c)
        {
            c.Configuration = _configuration;
        }
        private void ConfigureBackground(SweetToothBackgroundComponent c)
        {
            // Free-spins background states are taken from FreeSpinsElementsStateNames.
            c.SetStates(_configuration.FreeSpinsElementsStateNames);
        }
        private void ConfigureReelConfig(MultiEngineReelConfigComponent c)
        {
                // Two engine configs share SlotParams and differ in their first argument, 0 or 1,
                // and in WinLinesMapping: (1, 5) for the first and (0, 0) for the second.
                c.AddEngineConfig( 
                    0,
                    0,
                    0,
                    _configuration.SlotParams,
                    new WinLinesMapping(1, 5));
                
                c.AddEngineConfig( 
                    1,
                    0,
                    0,
                    _configuration.SlotParams,
                    new WinLinesMapping(0, 0));
        }
        private void ConfigureGameStateMachine(SweetToothGameStateMachineComponent c)
        {
            // The spin-time replacer chains three replacers: a random view replacer for hi-low
            // icons using the HiLowIconViewModel name, then respin and regular-spin cash-slot
            // replacers, which differ in their target and source icon sets and in the last
            // argument, 1 or 0.
            c.IconReplacer = new ComplexIconReplacer(
                new SweetToothRandomViewReelsReplacer(_configuration.HiLowIconIds, "HiLowIconViewModel", _configuration.GameFields),
                new CashSlotIconReplacer(_configuration.ReSpinTargetIconReplace, _configuration.ReSpinSourceIconReplace, 1),
                new CashSlotIconReplacer(_configuration.RegularSpinTargetIconReplace, _configuration.RegularSpinSourceIconReplace, 0));
            // The same cash-slots context from the configuration that Register assigns to the icon
            // enumerator.
            c.CashSlotsContext = _configuration.SweetToothSlotsContext;
            c.UseLockControlManager = true;
            
            // The replacer used on game field switches holds only the hi-low random view replacer,
            // with the _FreeSpins view model name; the respin and regular-spin replacers are not
            // part of it.
            c.IconReplacerOnGameFieldsSwitch = new ComplexIconReplacer(
                new SweetToothRandomViewReelsReplacer(_configuration.HiLowIconIds, "HiLowIconViewModel_FreeSpins", _configuration.GameFields));
        }

        private void ConfigureFakeReels(FakeReelsConfiguratorComponent c)
        {
                // Only key 0 gets a fake-reels config: inverted reel order, mystery icon target
                // and source rules from the configuration, default reel set and rules chain
                // builders, common reels mode and a symbol icon enumerator provider.
                c.Configs = new Dictionary<int, IFakeReelsConfig>
                {
                    {
                        0,
                        new FakeReelsConfig(
                            new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                            new SweetToothRulesConfigProvider(_configuration.FakeReelsMysteryIconTarget, _configuration.FakeReelsMysteryIconSource),
                            new DefaultReelSetBuilder(), new DefaultRulesChainBuilder(), ReelsModeType.Common, new SymbolIconEnumeratorProvider())
                    }
                };
            
        }
    }
}
