/*
 * Assembles the component set for one slot game on top of the inherited multi-engine setup, then
 * tunes each component's settings. Register starts from the base registrations and then replaces,
 * appends, removes or aliases components, and Configure sets up components by type, several of
 * them added in Register. Two reel engines are configured, engine 0 with win-line mapping and
 * engine 1 with independent reel parameters, and a switcher component with an activity detector
 * chooses between them. The icon enumerator and the game state machine are both given the same
 * cash-slot context, and the enumerator also receives the random icon function built in the
 * constructor.
 */
using BRITEVEX.Machines.Games.Game487;
using BRITEVEX.Machines.Games.Game487.Slot;
using BRITEVEX.Machines.Games.Game487.Slot.ChainReaction;
using BRITEVEX.Machines.Games.Game487.Slot.CoinGrab.Popups;
using BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation;
using BRITEVEX.Machines.Games.Game487.Slot.Icons;
using BRITEVEX.Machines.Games.Game487.Slot.RespinFeature;
using BRITEVEX.Machines.MfeSlotGames.Game13487.AnimationComponents;
using BRITEVEX.Machines.MfeSlotGames.Game13487.Components;
using BRITEVEX.Machines.MfeSlotGames.Game13487.Features.CoinGrab;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.IndependentReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.PopupBuilder;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Balance;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash.Ways;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine;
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
using BRITEVEX.Machines.Slots.Games.Common.EventSystem;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.Runtime;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.Respin;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.RespinsSlot;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using System;


namespace BRITEVEX.Machines.MfeSlotGames.Game13487
{
    public class SlotComponents13487 : MfeSlotMultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Holds the icon-picking delegate built once in the constructor and handed to the icon
        /// enumerator in Register. It takes a reel index, a Random and a free-spins flag and
        /// returns an icon index.
        /// </summary>
        private readonly Func<int, Random, bool, int> _correctFunction;

        public SlotComponents13487(ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
            // The reel index and free-spins flag are ignored, so every reel and spin type draws
            // from the same pool with equal odds. Random.Next(0, Length) returns an index from 0
            // to Length - 1, so a four-entry source yields entries 0 to 3. An empty source makes
            // Next return 0, and indexing the empty array then throws IndexOutOfRangeException.
            _correctFunction = (reelIndex, random, isFreeSpins) =>
            {
                var replacingIcon = HappyLionCrackItConstants.ReplacingIconsSource[random.Next(0, HappyLionCrackItConstants.ReplacingIconsSource.Length)];
                return replacingIcon;
            };
        }

        protected override void Register()
        {
            // The base registrations run first so that the Replace and Remove calls below have
            // existing components to act on.
            base.Register();

            #region Modified default game components

            Append(typeof(BackToLobbyEndOfRespinComponent));
            Append(typeof(HappyLionCrackItMfeRespinAnimationComponent));

            Append(typeof(BackgroundSoundComponent));
            Append(typeof(WelcomeSoundComponent));

            // Replace swaps the registered component type for another, so emotion sounds come from
            // the postponed custom component instead of the default one.
            Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent));

            Replace(typeof(DefaultBottomPanelComponent), typeof(CashSlotFaceliftBottomPanelComponent));

            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(CashSlotMultiEngineFreeSpinsBackgroundComponentV3));

            // The lambda configures the replacing enumerator as it is registered. It receives the
            // shared cash-slot context and the random icon function from the constructor.
            Replace<MultiEngineIconEnumeratorComponent, HappyLionCrackItIconEnumeratorComponent>(c =>
            {
                c.CashSlotsContext = HappyLionCrackItMfeSlotConstants.CashSlotContext;
                c.CorrectFunction = _correctFunction;
            }, true);
            // Aliasing lets code that looks up IMultiEngineIconEnumerator resolve to the
            // replacement enumerator.
            SetAliases(typeof(HappyLionCrackItIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));

            Replace(typeof(MultiEngineLineModelComponent), typeof(MultiEngineNoWinLinesLineModelComponent), true);
            // AppendAs adds a component and also registers it under the given base type, so
            // lookups of BaseEngineEventSystemComponent find the independent-reel event system.
            AppendAs(typeof(MultiIndependentReelEngineEventSystemComponent), typeof(BaseEngineEventSystemComponent));

            // The engine switcher takes the place of the default reel engine component. The
            // aliases on the next line make lookups of IMultiEngineSwitcher and of both reel
            // engine types resolve to it, and Configure gives it its activity detector.
            Replace(typeof(DefaultMultiEngineReelEngineComponent), typeof(HappyLionMfeReelEngineSwitcherComponent), true);
            SetAliases(typeof(HappyLionMfeReelEngineSwitcherComponent), typeof(IMultiEngineSwitcher), typeof(MultiEngineReelEngineComponent), typeof(DefaultMultiEngineReelEngineComponent));
            Append(typeof(IconMultiReelActionSourceComponent));

            // This is one of two components added under PostponedConditionComponent. The other is
            // CashSlotPostponedConditionComponent further down. This one is given its feature set
            // ids in Configure.
            AppendAs(typeof(FeaturePostponedConditionComponent), typeof(PostponedConditionComponent));

            Remove(typeof(MultiEngineReelsActionDataBuilderComponent));

            Append(typeof(ShowPopupComponent));
            // The default feature builder is removed and the cash-slot builder is added under
            // IAnalyzeResponse. Configure supplies its feature sets and the event that makes it
            // analyze again.
            Remove(typeof(MultiEngineFeatureBuilderComponent));
            AppendAs(typeof(CashSlotFeatureBuilderComponent), typeof(IAnalyzeResponse));
            Replace(typeof(ReelsActionSourceComponent), typeof(CashSlotMultiReelsActionSourceComponent));

            Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent));

            Append(typeof(InfoButtonPayTableComponent));
            Append(typeof(CashSlotMultiReelDataBuilderSelectorComponent));

            // Autospin handling is replaced by the respin variant, and the next line adds the
            // component that requests respins.
            Replace(typeof(AutospinComponent), typeof(RespinAutospinComponent));
            Append(typeof(RespinsRequestorComponent));
            Replace(typeof(ShowLinesComponent), typeof(CashSlotShowLinesComponent));
            // Both passive-logic data builders are added under the base types they stand in for,
            // so lookups of the base types reach the cash-slot versions.
            AppendAs(typeof(CashSlotIconMultiReelActionDataBuilderPassiveLogicComponent), typeof(IconMultiReelActionDataBuilderPassiveLogicComponent));
            AppendAs(typeof(CashSlotMultiReelActionDataBuilderPassiveLogicComponent), typeof(MultiReelActionDataBuilderPassiveLogicComponent));
            // The data-driven state machine replaces the feature-manager one. Configure gives it
            // the icon replacer, the shared cash-slot context and the lock-control setting.
            Replace(typeof(MultiEngineGameStateMachineWithFeatureManagerComponent), typeof(CashSlotMultiEngineDataDrivenGameStateMachineComponent), true);
            Replace(typeof(MultiEngineIconRenderObjectComponent), typeof(CashSlotMultiEngineIconRenderObjectComponent), true);
            // The alias maps the replaced render-object type back to the cash-slot version.
            // Configure later sets the icon comparers for both engines on it.
            SetAliases(typeof(CashSlotMultiEngineIconRenderObjectComponent), typeof(MultiEngineIconRenderObjectComponent));

            AppendAs(typeof(CashSlotPostponedConditionComponent), typeof(PostponedConditionComponent));
            Replace(typeof(EndSpinCompositeEventHandlerComponent), typeof(PostponedCompositePanelessEventHandlerComponent));
            Replace(typeof(BalanceComponent), typeof(CashSlotsBalanceComponent));
            Replace(typeof(HmbChainPriorityController), typeof(HmbChainPriorityFeatureStatesRespinController));

            #endregion Modified default game components

            // The multi-engine icon replacement component is appended in addition to the icon
            // replacer that Configure sets on the state machine.
            Append(typeof(IconReplacementMultiEngineComponent)); //icon replacement

            Append(typeof(CashSlotAdditionalUiElementsComponent));

            #region Slot features

            Append(typeof(CashSlotUpdateCounterFeatureComponent));
            Append(typeof(PersonalJackpotsComponent));
            Append(typeof(HappyLionCrackItMfeEndSessionComponent));
            Append(typeof(HappyLionCrackItMfeLogoComponent));
            #endregion Slot features

            // The cash-slot N-in-a-row popup replaces the default one, with ShowDuringFreeSpins
            // turned off at registration.
            Replace<MultiEngineNInRowPopupComponent, CashSlotMultiEngineNInRowPopupComponent>(c => { c.ShowDuringFreeSpins = false; });
        }

        protected override void Configure()
        {
            // The base configuration runs first. The game-specific settings below are applied
            // after it.
            base.Configure();
            // The two ids passed here name the feature sets that this postponed-condition
            // component follows.
            Configure<FeaturePostponedConditionComponent>(c => { c.SetFeatureSetIds("NudgingWildFeature", "NudgingWildAnimFeatureId"); });
            Configure<CashSlotMultiEngineFreeSpinsBackgroundComponentV3>(c =>
            {
                c.SetStates(HappyLionCrackItConstants.FreeSpinsElementsStateNames);
            });

            Configure<CashSlotFaceliftBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new CashSlotWaysFaceliftBottomPanelPresenterFactory(243, new[] { "Respin", "CoinsGrabFeature" }, new[] { "CoinsGrabFeature" });
                c.UseLockControlManager = true;
            });

            // Engine 0 uses the regular slot params with WinLinesMapping(1, 243). Engine 1 uses
            // the independent params with WinLinesMapping(0, 0). The engine index given here is
            // the same index that the icon comparer factories are keyed by further down.
            Configure<MultiEngineReelConfigComponent>(c =>
            {
                c.AddEngineConfig(0, 0, 0, HappyLionCrackItConstants.SlotParams, new WinLinesMapping(1, 243));
                c.AddEngineConfig(1, 0, 0, HappyLionCrackItConstants.SlotParamsIndependent, new WinLinesMapping(0, 0));
            });

            Configure<MultiEngineIconModelComponent>(c =>
            {
                // Icon models come from a mapped factory that takes 100 and the sound mapping
                // table from the constants class.
                c.SetIconModelFactory(new CashSlotMappedIconModelFactory(100, HappyLionCrackItConstants.SoundMapping));
            });

            Configure<CashSlotFeatureBuilderComponent>(c =>
            {
                // All of these feature sets are handed to the builder in one call. Fast-cash ways
                // takes 2 and the base-game icon indexes. The respin background sound changes by a
                // sticky-icon condition built with 13. The win-line combination set reads win data
                // at index 1 and supplies icon 3 through DefaultIconsProvider. Every other option
                // is left null or false.
                c.WithFeatureSets(new CrackItAnimationFeatureSet(),
                    new HappyLionCrackItChainReactionFeatureSet(),
                    new HappyLionCrackItMfeCoinsGrabFeatureSet(),
                    new FastCashWaysFeatureSet(2, HappyLionCrackItMfeSlotConstants.FastCashBaseGameIconIndexes),
                    new CashSlotRespinBackgroundSoundFeatureSet(new CashSlotSoundChangeConditionForStickyIcons(13u).SoundChangeCondition),
                    new HappyLionCrackItRespinFeatureSet(),
                    new MultiEngineWinLineCombinationFeatureSet(
                        HappyLionCrackItConstants.WinLinesMapping,
                            new DefaultIconsProvider(new[] { 3 }),
                            null,
                        winDataIndex: 1, 
                        winLineCombinationFilter: null,
                        currentWinDataComparer: null,
                        modifyRandomResults: false,
                        defaultDataBuilder: null)
                );
                // Raising the "RebuildAllFeatures" event makes the builder analyze the response
                // again.
                c.WithAnalyzeOnEvents("RebuildAllFeatures");
            });

            Configure<CashSlotMultiEngineDataDrivenGameStateMachineComponent>(c =>
            {
                // Two cash-slot replacers are combined into one. The respin source and target
                // icons are passed with 1, and the regular-spin icons with 0.
                c.IconReplacer = new ComplexIconReplacer(
                    new CashSlotIconReplacer(HappyLionCrackItMfeSlotConstants.ReSpinTargetIconReplace, HappyLionCrackItMfeSlotConstants.ReSpinSourceIconReplace, 1),
                    new CashSlotIconReplacer(HappyLionCrackItMfeSlotConstants.RegularSpinTargetIconReplace, HappyLionCrackItMfeSlotConstants.RegularSpinSourceIconReplace, 0)
                );
                // This is the same context object that the icon enumerator received during
                // Register, so both components share its state.
                c.CashSlotsContext = HappyLionCrackItMfeSlotConstants.CashSlotContext;
                c.UseLockControlManager = true;
            });

            Configure<BackgroundSoundComponent>(c =>
            {
                // Background sound uses the default action config and loads its scene from the
                // given resource path.
                c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
                c.SetResourcePath("slot/sounds/background/scene.object");
            });

            Configure<CashSlotMultiEngineIconRenderObjectComponent>(c =>
            {
                // Both engines get comparer factories built from the same comparer infos. The
                // animation render component below sets only engine 0.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(HappyLionCrackItConstants.IconComparerInfos));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(HappyLionCrackItConstants.IconComparerInfos));
            });

            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(HappyLionCrackItConstants.IconComparerInfos));
            });

            Configure<ShowPopupComponent>(c =>
            {
                // Each popup builder is keyed by the event name that triggers it. The win popup
                // formats amounts with the simple range preset. The jackpot popup takes a range
                // formatter and the personal jackpot key map.
                c.AddShowPopupCommandBuilder("ShowWelcomeCoinGrabPopupEvent", new HappyLionCrackItWelcomeCoinGrabShowPopupCommandBuilder("slot/popups/coinGrabStart/scene.object"));
                c.AddShowPopupCommandBuilder("ShowWinCoinGrabPopupEvent", new CashSlotCoinGrabShowWinPopupCommandBuilder(new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer), "slot/popups/coinGrabWin/scene.object"));
                c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent",
                                    new PersonalJackpotShowPopupCommandBuilder(new SimpleRangeFormatContainer(), HappyLionCrackItConstants.PersonalJackpotKeysByMachineId));
            });

            // The respin animation is configured with an empty jackpot feature id and a
            // DelayBeforeRespinBegin of 1000.
            Configure<HappyLionCrackItMfeRespinAnimationComponent>(c =>
            {
                c.JackpotFeatureId = string.Empty;
                c.DelayBeforeRespinBegin = 1000;
            });

            // The cash-slot activity detector is what the switcher uses to decide whether a state
            // is active when it chooses an engine.
            Configure<HappyLionMfeReelEngineSwitcherComponent>(c => { c.SetActivityDetector(new CashSlotIsActiveDetector()); });

            Configure<PersonalJackpotsComponent>(c =>
            {
                // The personal jackpots component takes its key map from the MFE constants class.
                c.KeysByMachineId = HappyLionCrackItMfeSlotConstants.PersonalJackpotKeysByMachineId;
            });
        }
    }
}
