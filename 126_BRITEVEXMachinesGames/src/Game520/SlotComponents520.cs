/*
 * Builds the component set for one five-engine slot game on top of the multi-engine
 * feature-manager base. Register swaps, removes, aliases and appends component types, and
 * Configure then sets options on many of those types from one injected configuration object.
 * Configure's calls name the types that Register put in place, such as the replacement bottom
 * panel, state machine and feature builder, so a type changed in one method has to be changed in
 * the other. The configuration is the state they share: several components receive the same
 * instance, the same cash-slot context and the same reels-mode selector.
 */
#region

using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Games.Game520.Slot.WinLines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Games.Game520.Slot.ActionSourceComponent;
using BRITEVEX.Machines.Games.Game520.Slot.Anticipation;
using BRITEVEX.Machines.Games.Game520.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game520.Slot.CoinGlow;
using BRITEVEX.Machines.Games.Game520.Slot.CoinGrab;
using BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.ChainLocks;
using BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.GongTransition;
using BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.Jackpot;
using BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.IconAnimation;
using BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.IconAnimationTwinkReelStop;
// The reel action source this set replaces is the data-driven set's (a stand-in of the same name in this namespace, in no file, was taken for it: it threw while composed).
using ReelsActionSourceComponent = BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionSourceComponent;
using BRITEVEX.Machines.Games.Game520.Slot.ExpandingWild;
using BRITEVEX.Machines.Games.Game520.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game520.Slot.Icons;
using BRITEVEX.Machines.Games.Game520.Slot.InnerCircle.Tooltip;
using BRITEVEX.Machines.Games.Game520.Slot.MultiEngine;
using BRITEVEX.Machines.Games.Game520.Slot.Popup;
using BRITEVEX.Machines.Games.Game520.Slot.Popup.CoinGrabWinPopup;
using BRITEVEX.Machines.Games.Game520.Slot.Reels;
using BRITEVEX.Machines.Games.Game520.Slot.Sound;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.DefaultSlot;
using BRITEVEX.Machines.Slots.Components.EmotionsGame;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
// using BRITEVEX.Machines.Slots.Components.UI; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.Autospins;
using BRITEVEX.Machines.Slots.Games.Common.BonusGame;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CustomEvents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.NInRow;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents.Controls;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.EventSystem;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureTypes;
using BRITEVEX.Machines.Slots.Games.Common.Features.JoiningExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Icons.Feature;
using BRITEVEX.Machines.Slots.Games.Common.Icons.Feature.RenderIcons;
using BRITEVEX.Machines.Slots.Games.Common.Icons.Feature.RenderIcons.StateComponents.FeatureStateComponents;
using BRITEVEX.Machines.Slots.Games.Common.Icons.Feature.RenderIcons.StateComponents.Info;
using BRITEVEX.Machines.Slots.Games.Common.Icons.Feature.RenderIcons.StateComponents.Info.FeatureStateComponentsConfigs;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components;
using BRITEVEX.Machines.Slots.Games.Common.Info;
using BRITEVEX.Machines.Slots.Games.Common.Info.IconsSource;
using BRITEVEX.Machines.Slots.Games.Common.Info.IconsSource.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Info.IconsSource.Contracts.TableProvider;
using BRITEVEX.Machines.Slots.Games.Common.Info.IconsSource.Providers;
using BRITEVEX.Machines.Slots.Games.Common.Info.IconsSource.SourceObtaining;
using BRITEVEX.Machines.Slots.Games.Common.Info.LoadingStrategy;
using BRITEVEX.Machines.Slots.Games.Common.Info.Segmentation.Segments;
using BRITEVEX.Machines.Slots.Games.Common.Info.SlotInfo;
using BRITEVEX.Machines.Slots.Games.Common.Info.SlotInfo.Components.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Info.SlotInfo.Components.Contracts.FeatureManagerInfo;
using BRITEVEX.Machines.Slots.Games.Common.Models;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.Respin;
using BRITEVEX.Machines.Slots.Games.Common.Sound.StickyIconsSoundFeature;
using BRITEVEX.Machines.Slots.Games.Common.Sound;
using BRITEVEX.Machines.Slots.Games.Common.Sound.AutoSpins;
using BRITEVEX.Machines.Slots.Games.Common.Sound.CONAKRY;
using BRITEVEX.Machines.Slots.Games.Common.Sound.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.StreakCore;
using BRITEVEX.Machines.Slots.Games.Common.Streaks.StreakAtWild;
using BRITEVEX.Machines.Slots.RespinsSlot;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.Animation;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Games.Game520.Slot.MultiEngine.Keyboard;
using BRITEVEX.Machines.Games.Game520.Slot.Icons.Actions;
using BRITEVEX.Machines.Games.Game520.Slot.MultiEngine.Lines;
using BRITEVEX.Machines.Slots.Games.Common.WinCounter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter;
#endregion

namespace BRITEVEX.Machines.Games.Game520
{
    /// <summary>
    /// Component registry for the game. Only the two overridden hooks and one helper are defined
    /// here; everything else comes from the base class.
    /// </summary>
    public class SlotComponents520 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Read inside the Configure lambdas and the icon-enumerator lambda in Register. It is
        /// never null-checked, so a null configuration fails only when one of those lambdas
        /// dereferences it.
        /// </summary>
        private readonly ISlotComponents520Configuration _configuration;

        /// <summary>
        /// The optional slot context defaults to null and is passed to the base unchanged. The
        /// configuration is only stored here; nothing reads it until Register or Configure runs.
        /// </summary>
        public SlotComponents520(ComponentFactory controllerContext, ISlotComponents520Configuration configuration, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
            _configuration = configuration;
        }

        #region OverridenMethods

        protected override void Register()
        {
            // The swaps below work on the base registrations, so base.Register has to run first.
            base.Register();

            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(GrandSumoMultiEngineFreeSpinsBackgroundComponent)); //ArtEngine animation play issue for background switching
            // Once the base feature builder is removed, feature sets reach the game only through
            // CashSlotFeatureBuilderComponent, which is appended below and filled in Configure.
            Remove(typeof(MultiEngineFeatureBuilderComponent));
            Remove(typeof(MultiEngineReelsActionDataBuilderComponent));
            // The replacement is then aliased under the old type, so anything that still asks for
            // MultiEngineIconRenderObjectComponent gets the cash-slot version. The same
            // replace-then-alias pattern is used for the state machine, the engine switcher and
            // the icon enumerator.
            Replace(typeof(MultiEngineIconRenderObjectComponent), typeof(CashSlotMultiEngineIconRenderObjectComponent), true);
            SetAliases(typeof(CashSlotMultiEngineIconRenderObjectComponent), typeof(MultiEngineIconRenderObjectComponent));
            // AppendAs registers the feature builder under the IAnalyzeResponse contract rather
            // than under its own type.
            AppendAs(typeof(CashSlotFeatureBuilderComponent), typeof(IAnalyzeResponse));
            Replace(typeof(MultiEngineGameStateMachineWithFeatureManagerComponent), typeof(GrandSumoMultiEngineGameStateMachineComponent), true);
            Replace(typeof(DefaultMultiEngineReelEngineComponent), typeof(CashSlotReelEngineSwitcherComponent), true);
            // One switcher instance answers for four types, so code that asks for the switcher
            // interface or for either reel-engine type reaches the same object.
            SetAliases(typeof(CashSlotReelEngineSwitcherComponent), typeof(IMultiEngineSwitcher), typeof(MultiEngineReelEngineComponent), typeof(DefaultMultiEngineReelEngineComponent));
            //cash slot imports
            Append(typeof(CashSlotMultiReelDataBuilderSelectorComponent));
            // The respin autospin component and the respins requestor appended next go together.
            Replace(typeof(AutospinComponent), typeof(RespinAutospinComponent));
            Append(typeof(RespinsRequestorComponent));
            Replace(typeof(ShowLinesComponent), typeof(CashSlotShowLinesComponent)); // muted effect upon opening MCase game's InnerCircle during freespins
            // These three AppendAs calls add game versions under the contracts of the
            // passive-logic builders and the postponed condition. The first two are given the
            // reels-mode selector and the configuration in Configure.
            AppendAs(typeof(GrandSumoIconMultiReelComponent), typeof(IconMultiReelActionDataBuilderPassiveLogicComponent));
            AppendAs(typeof(GrandSumoMultiReelActionDataBuilderPassiveLogicComponent), typeof(MultiReelActionDataBuilderPassiveLogicComponent));
            AppendAs(typeof(CashSlotPostponedConditionComponent), typeof(PostponedConditionComponent));
            Replace(typeof(BalanceComponent), typeof(CashSlotsBalanceComponent));
            Replace(typeof (HmbChainPriorityController), typeof(HmbChainPriorityFeatureStatesRespinController));
            Append(typeof(IconReplacementMultiEngineComponent));
            Append(typeof(CashSlotAdditionalUiElementsComponent));
            Append(typeof(CashSlotUpdateCounterFeatureComponent));
            AppendAs(typeof(MultiIndependentReelEngineEventSystemComponent), typeof(BaseEngineEventSystemComponent));
            AppendAs(typeof(GrandSumoIconMultiReelActionSourceComponent), typeof(IconMultiReelActionSourceComponent));
            // ReelsActionSourceComponent here is the type chosen by the using alias at the top of
            // the file, not one from the game's own namespaces.
            Replace(typeof(ReelsActionSourceComponent), typeof(CashSlotMultiReelsActionSourceComponent));
            Replace(typeof(MultiEngineReelsAnimationBuilderComponent), typeof(GrandSumoReelsAnimationBuilderComponent));
            // The lambda sets options as the replacement is made. Setting ShowDuringFreeSpins to
            // false keeps the N-in-row popup from showing while free spins are running.
            Replace<MultiEngineNInRowPopupComponent, CashSlotMultiEngineNInRowPopupComponent>(c => {
                c.ShowDuringFreeSpins = false;
            });
            // The enumerator receives the cash-slot context, the reels-mode selector and the whole
            // configuration. It is then aliased to IMultiEngineIconEnumerator on the line after
            // this call.
            Replace<MultiEngineIconEnumeratorComponent, GrandSumoMultiEngineIconEnumeratorComponent>(c =>
            {
                c.CashSlotsContext = _configuration.CashSlotContext;
                c.CashReelsModeIdSelector = _configuration.ReelsModeIdSelector;
                c.SetConfig(_configuration);
            }, true);
            SetAliases(typeof(GrandSumoMultiEngineIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));
            // Sound handling: emotion sounds become postponed, and autospin background and welcome
            // sounds are added.
            Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent));
            Append(typeof(CashSlotAutoSpinsBackgroundSoundWithStatesComponent));
            Append(typeof(WelcomeSoundComponent));
            Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent));
            Replace(typeof(DefaultBottomPanelComponent), typeof(CashSlotFaceliftBottomPanelComponent));
            Append(typeof(GrandSumoCashSlotRespinAnimationComponent));
            // Each of the four data-driven animation components is swapped for a game version. The
            // regular-spin and free-spins versions get the configuration in Configure.
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(GrandSumoCashSlotRegularSpinAnimationComponent));
            Replace(typeof(DataDrivenScatterAnimationComponent), typeof(GrandSumoScatterAnimationComponent));
            Replace(typeof(DataDrivenBonusAnimationComponent), typeof(GrandSumoDataDrivenBonusAnimationComponent));
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(GrandSumoFreeSpinsAnimationComponent));
            // Appended here with no builders; Configure adds the four event-to-popup builders it
            // uses.
            Append(typeof(ShowPopupComponent));
            // popup for regular game
            Replace(typeof(EndSpinCompositeEventHandlerComponent), typeof(PostponedCompositePanelessEventHandlerComponent));
            // This runs before the AppendAs on the next line, so the removal applies only to the
            // inherited IIgnoreBonusGame entry.
            Remove(typeof(IIgnoreBonusGame));
            AppendAs(typeof(StartExternalBonusGameComponent), typeof(IIgnoreBonusGame));  // To use BonusGameManager
            AppendAs(typeof(RemoteBonusGameDetectorComponent), typeof(IBonusGameDetector)); // To use BonusGameManager
            AppendAs(typeof(BonusGameFreeSpinsRewardComponent), typeof(IBonusGameReward)); // To use BonusGameManager
            AppendAs(typeof(BonusGameStorageComponent), typeof(IBonusGameStorage)); // To use BonusGameManager
            // Together, the five bonus-game pieces registered here are the starter, detector,
            // free-spins reward, storage and manager, each under its contract. The starter is
            // switched to the manager with UseBonusManager in Configure.
            AppendAs(typeof(BonusGameManagerComponent), typeof(IFeature)); // To use BonusGameManager
            // Both free-spins popup components are put in place here; Configure gives them the
            // builders and scene paths they show.
            InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(GrandSumoStartFreeSpinsPopupComponent));
            InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(GrandSumoFreeSpinsIndicatorComponent));
            Append(typeof(CashSlotFreeSpinsSoundWithStatesComponent));
            // These three components are configured near the end of Configure: the inner circle
            // gets the configuration, and personal jackpots get the key map by machine id.
            Append(typeof(GrandSumoAnticipationComponent));
            Append(typeof(PersonalJackpotsComponent));
            Append(typeof(PersonalJackpotPopupAnimationComponent));
            Append(typeof(GrandSumoInnerCircleComponent));
        }

        protected override void Configure()
        {
            // Base options are applied first so that the settings below override them.
            base.Configure();

            // Built once and passed in among the feature sets below; see
            // InitializeAnticipationFeatureSet.
            var anticipationFeatureSet = InitializeAnticipationFeatureSet();

            Configure<CashSlotFaceliftBottomPanelComponent>(c =>{
                // The presenter factory gets two feature names, "Respin" and "CoinsGrabFeature",
                // and an empty second list.
                c.PresenterFactory = new CashSlotFaceliftBottomPanelPresenterFactory(new[] { "Respin", "CoinsGrabFeature" }, new string[0]);
                c.UseLockControlManager = true;
            });

            Configure<ShowPopupComponent>(c => {
                // Each builder is keyed by an event id string, and it runs only when an event with
                // exactly that id is raised. Three builders take their scene paths or key maps
                // from the configuration, while the grand jackpot popup uses a fixed scene path.
                c.AddShowPopupCommandBuilder("ShowWelcomeCoinGrabPopupEvent", new GrandSumoCashSlotWelcomeCoinGrabShowPopupCommandBuilder(_configuration.WelcomeCoinGrabPopupPath));
                c.AddShowPopupCommandBuilder("ShowWinCoinGrabPopupEvent", new GrandSumoCashSlotCoinGrabShowWinPopupCommandBuilder(new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer), _configuration.WinCoinGrabPopupPath, null));
                c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent", new GrandSumoPersonalJackpotShowPopupCommandBuilder(new SimpleRangeFormatContainer(), _configuration.PersonalJackpotKeysByMachineId));
                c.AddShowPopupCommandBuilder("ShowGrandJackpotPopupEvent", new CashSlotGrandJackpotShowWinPopupCommandBuilder("slot/popups/jackpotGrand/scene.object"));
            });

            #region Features

            Configure<CashSlotFeatureBuilderComponent>(c =>
            {
                // The win-line mapping array has five entries, one per engine. Only the first is
                // non-zero, which matches the engine configs below, where only engine 0 gets
                // WinLinesMapping(1, 50), so the two lists have to change together. Only the
                // SoundChangeCondition property of the sticky-icon condition object is passed to
                // the respin sound set.
                c.WithFeatureSets(
                    new GrandSumoCoinGlowFeatureSet(_configuration),
                    new GrandSumoExpandingWildFeatureSet(_configuration, _configuration.WildIconIndex, _configuration.WildIconBgExpandedIndex,0,"slot/popups/expandingWild/scene.object",true ),
                    anticipationFeatureSet,
                    new CashSlotFastCashFeatureSet(_configuration.ReelEngineCount, _configuration.FastCashIconIndexes),
                    new GrandSumoIconsCGTwinkFeatureSet(_configuration),
                    new GrandSumoCoinGrabRespinFeatureSet(_configuration),
                    new GrandSumoChainFeatureSet(_configuration),
                    new GrandJackpotGamefieldEmphasizeFeatureSet(_configuration),
                    new GrandSumoGongFeatureSet(_configuration),
                    new GrandSumoCoinsGrabFeatureSet(_configuration),
                    new GrandSumoMultiEngineWinLineCombinationFeatureSet(_configuration,
                        new[] { new WinLinesMapping(1, 50), new WinLinesMapping(0, 0), new WinLinesMapping(0, 0), new WinLinesMapping(0, 0), new WinLinesMapping(0, 0) },
                        null, new[] { _configuration.WildIconIndex }, _configuration.ReelEngineCount, null, null, true, null), //START ARRANGED CHOICES
                    new GrandSumoRespinBackgroundSoundFeatureSet (
                        new CashSlotSoundChangeConditionForStickyIcons(
                            13u
                        ).SoundChangeCondition
                    ),
                    new GrandSumoIconsCGFeatureSet(_configuration)
                    );
                // Features are analyzed again when either of these two event ids is raised.
                c.WithAnalyzeOnEvents("RebuildAllFeatures", "BonusGameAwardedWithFreeSpinsEventId");
            });
            #endregion

            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // Engine 0 is the only one that uses SlotParams and a non-zero line mapping.
                // Engines 1 to 4 share IndependentSlotParams and differ only in the second and
                // third arguments, which cover the four pairings of 0 or 3 with 0 or 5.
                c.AddEngineConfig(0, 0, 0, _configuration.SlotParams, new WinLinesMapping(1, 50));
                c.AddEngineConfig(1, 0, 0, _configuration.IndependentSlotParams, new WinLinesMapping(0, 0));
                c.AddEngineConfig(2, 0, 5, _configuration.IndependentSlotParams, new WinLinesMapping(0, 0));
                c.AddEngineConfig(3, 3, 0, _configuration.IndependentSlotParams, new WinLinesMapping(0, 0));
                c.AddEngineConfig(4, 3, 5, _configuration.IndependentSlotParams, new WinLinesMapping(0, 0));
                //END ARRANGED CHOICES
            });

            #region Icons
            Configure<CashSlotMultiEngineIconRenderObjectComponent>(c =>
            {
                // One comparer factory is set per engine index, 0 to 4, each built from the same
                // comparer infos. A sixth engine would need its own line here and in the engine
                // configs above.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(_configuration.IconComparerInfos));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(_configuration.IconComparerInfos));
                c.SetIconComparerFactory(2, new GroupIconComparerFactory(_configuration.IconComparerInfos));
                c.SetIconComparerFactory(3, new GroupIconComparerFactory(_configuration.IconComparerInfos));
                c.SetIconComparerFactory(4, new GroupIconComparerFactory(_configuration.IconComparerInfos));

                // This renderer, the event system, the action source, the switcher, the reel
                // component and the passive-logic builder all receive the same
                // ReelsModeIdSelector, so they all follow one selector for the reels mode.
                c.CashReelsModeIdSelector = _configuration.ReelsModeIdSelector;
            });
            #endregion

            Configure<MultiIndependentReelEngineEventSystemComponent>(c =>
                c.CashReelsModeIdSelector = _configuration.ReelsModeIdSelector);

            Configure<GrandSumoIconMultiReelActionSourceComponent>(c =>
                c.CashReelsModeIdSelector = _configuration.ReelsModeIdSelector);
            Configure<CashSlotReelEngineSwitcherComponent>(c =>
            {
                // The switcher's activity check comes from a game-specific detector.
                c.SetActivityDetector(new GrandSumoCashSlotIsActiveDetector());
                c.CashReelsModeIdSelector = _configuration.ReelsModeIdSelector;
            });

            Configure<MultiEngineIconModelComponent>(c =>
            {
                // The mapped factory wraps the default factory with the configuration's icon and
                // icon-sound mappings. The 300 passed to the default factory matches MaxIconCount
                // on the next line, so the two should stay equal.
                c.SetIconModelFactory(new MappedIconModelFactory(new DefaultIconModelFactory(300), _configuration.IconMapping, _configuration.IconSoundMapping));
                c.MaxIconCount = 300;
            });

            Configure<GrandSumoIconMultiReelComponent>(c =>
                    c.CashReelsModeIdSelector = _configuration.ReelsModeIdSelector);

            Configure<GrandSumoMultiEngineGameStateMachineComponent>(c =>
            {
                // The spin-time replacer combines three replacers: a respin pair built with last
                // argument 1, a regular-spin pair built with 0, and the expanding-wild replacer
                // built with the HiLow icon ids.
                c.IconReplacer = new ComplexIconReplacer(
                    new GrandSumoIconReplacer(_configuration.ReSpinTargetIconReplace, _configuration.ReSpinSourceIconReplace, 1),
                    new GrandSumoIconReplacer(_configuration.RegularSpinTargetIconReplace, _configuration.RegularSpinSourceIconReplace, 0),
                    new GrandSumoExpandingWildIconReplacer(_configuration, _configuration.HiLowIconIds, true)
                );

                // IconReplacerOnStartSlot is assigned inside this argument list, so the start-slot
                // replacer is also the second member of the game-field-switch replacer. Both
                // coin-grab replacers read NoLinesEnginesIndexes[0], so that array needs at least
                // one element or an index exception is thrown here.
                c.IconReplacerOnGameFieldsSwitch = new ComplexIconReplacer(
                    new GrandSumoSuperMultiCoinGrabIconReplacer(_configuration.NoLinesEnginesIndexes[0], _configuration),
                    c.IconReplacerOnStartSlot = new ComplexIconReplacer(
                        new GrandSumoSuperMultiCoinGrabIconReplacer(_configuration.NoLinesEnginesIndexes[0], _configuration)
                    )
                );
               
                c.UseLockControlManager = true; // Musk-458
                // This is the same cash-slot context that the icon enumerator receives in
                // Register.
                c.CashSlotsContext = _configuration.CashSlotContext;
            });

            Configure<GrandSumoCashSlotRespinAnimationComponent>(c=>
            {
                c.JackpotFeatureId = string.Empty;
                c.SetConfig(_configuration);
                // The delay is set only on the respin animation; the regular-spin animation below
                // keeps its default.
                c.DelayBeforeRespinBegin = 250;
            });
            Configure<GrandSumoCashSlotRegularSpinAnimationComponent>(c=> {
                c.JackpotFeatureId = string.Empty;
                c.SetConfig(_configuration);});

            Configure<GrandSumoMultiReelActionDataBuilderPassiveLogicComponent>(c =>
            {
                c.Context = new CashSlotMultiReelActionDataBuilderContext(-1, new[] {-1});
                // This builder uses the stopped-reel variant of the expanding-wild replacer, while
                // the state machine above uses GrandSumoExpandingWildIconReplacer.
                c.IconReplacer = new GrandSumoExpandingWildStoppedIconReplacer(_configuration, true);
                c.CashReelsModeIdSelector = _configuration.ReelsModeIdSelector;
                c.SetConfig(_configuration);
            });

            Configure<StartExternalBonusGameComponent>(c =>
            {
                c.UseBonusManager = true; // To use BonusGameManager
                // UseBonusManager ties the starter to the BonusGameManagerComponent appended in
                // Register.
                c.ResumeOnBonusRecovery = true;
            });
            // The background's states come from the independent reels mode ids in the
            // configuration.
            Configure<GrandSumoMultiEngineFreeSpinsBackgroundComponent>(c=>c.SetStates(_configuration.IndependentReelsModeIds));

            Configure<GrandSumoStartFreeSpinsPopupComponent>(c=>
            {
                // The start popup and the retrigger popup are separate scenes under the same
                // free-spins folder.
                c.SetStartPopupBuilder(new  StartFreeSpinPopupBuilder("slot/popups/freespins/start.object"));
                c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger.object"));
            });
            Configure<EndFreespinsPopupComponent>(c=>
            {
                // The win and lose endings are both built with EndFreeSpinPopupBuilder on the same
                // scene path, so they show the same popup.
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
            });

            Configure<GrandSumoFreeSpinsAnimationComponent>(c => c.SetConfig(_configuration));
            // This is the same key map that the personal jackpot popup builder receives in the
            // ShowPopupComponent setup.
            Configure<PersonalJackpotsComponent>(c=>c.KeysByMachineId = _configuration.PersonalJackpotKeysByMachineId);
            Configure<GrandSumoInnerCircleComponent>(c=>c.SetConfig(_configuration));

        }

        /// <summary>
        /// Builds one anticipation rule for game field 0, with icons 2 and 13 as targets. The
        /// per-reel limits {0, 1, 1, 1, 0} allow at most one target icon on each of the middle
        /// three reels, for a total of 3. That equals IconsNumForWin of 3, so a win needs a target
        /// on each of those reels, and with IconsMinNumForAnticipation of 1 a single landed target
        /// already meets the minimum.
        /// </summary>
        private AnticipationFeatureSet InitializeAnticipationFeatureSet()
        {
            var anticipationFeatureSet = new AnticipationFeatureSet(
                new List<AnticipationBaseTypeConfig> {
                    new AnticipationBaseTypeConfig {
                        TargetIconIds = new List<int> {2, 13},
                        PossibleIconsAmountPerReels = new List<int> {0, 1, 1, 1, 0},
                        GameFieldId = 0,
                        IconsNumForWin = 3,
                        IconsMinNumForAnticipation = 1,
                        AnticipatorId = 0,
                        Priority = 0
                    }// RICH REELS START
                }, new List<GameFieldGeometryModel> {
                    new GameFieldGeometryModel {
                        // The five reels declared here match the five entries of
                        // PossibleIconsAmountPerReels above.
                        GameFieldIndex = 0,
                        ReelsAmount = 5
                    }
                });
            // Both presenters are given the id array {0}, which matches AnticipatorId 0 in the
            // config above. The twink presenter also gets a name pattern and the value false.
            anticipationFeatureSet.SetAnticipatorPresenters(
            new TwinkOnStopAnticipatorReelPresenter("twink_reel_{2}_iconid_2", new[] { 0 }, false),
            new StoppedReelSoundOnStopAnticipatorPresenter(new[] { 0 })
            );
            // The caller passes this set into the feature builder next to the other feature sets.
            return anticipationFeatureSet;
        }

        #endregion
    }
}
