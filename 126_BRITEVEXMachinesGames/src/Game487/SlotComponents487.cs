/*
 * Builds the component set for one slot game on top of a multi-engine base with a feature manager.
 * Register runs the base registration first. It then swaps, appends, removes and aliases entries
 * so that game-specific animation, popup, reel-engine, feature-building and state-machine
 * components take the place of generic ones. Configure runs the base configuration, then gives
 * those components their game data, mostly from the game constants class: reel engine parameters,
 * icon replacers, feature sets, popup resources and jackpot keys. A random icon-picking delegate
 * built in the constructor reaches the icon enumerator through the setup delegate registered in
 * Register.
 */
namespace BRITEVEX.Machines.Games.Game487
{
    #region usings

    using System;

    using BRITEVEX.Machines.Games.Game487.Slot.AdjacentChips;
    using BRITEVEX.Machines.Games.Game487.Slot.AnimationComponents;
    using BRITEVEX.Machines.Games.Game487.Slot.ChainReaction;
    using BRITEVEX.Machines.Games.Game487.Slot.CoinGrab;
    using BRITEVEX.Machines.Games.Game487.Slot.CoinGrab.Popups;
    using BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation;
    using BRITEVEX.Machines.Games.Game487.Slot.FreeSpinsIndicator;
    using BRITEVEX.Machines.Games.Game487.Slot.GameStateMachine;
    using BRITEVEX.Machines.Games.Game487.Slot.IconReplacement;
    using BRITEVEX.Machines.Games.Game487.Slot.Icons;
    using BRITEVEX.Machines.Games.Game487.Slot.NudgingWild;
    using BRITEVEX.Machines.Games.Game487.Slot.NudgingWildAnimation;
    using BRITEVEX.Machines.Games.Game487.Slot.ReelsActions;
    using BRITEVEX.Machines.Games.Game487.Slot.RespinFeature;
    using BRITEVEX.Machines.Games.Game487.Slot.WildsAdded;
    using BRITEVEX.Machines.Games.Game487.Slot.WinWays;
    using BRITEVEX.Machines.Slots;
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Machines.Slots.Components.Autospins;
    using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
    using BRITEVEX.Machines.Slots.Components.Composite;
    using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
    using BRITEVEX.Machines.Slots.Components.FakeReels;
    using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
    using BRITEVEX.Machines.Slots.Components.Infra;
    using BRITEVEX.Machines.Slots.Components.MultiEngine;
    using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
    using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
    using BRITEVEX.Machines.Slots.Components.PayTable;
    using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
    using BRITEVEX.Machines.Slots.Components.PersonalJackpots.PopupBuilder;
    using BRITEVEX.Machines.Slots.Components.PopupsComponents;
    using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
    using BRITEVEX.Machines.Slots.Components.Sounds;
    using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
    using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
    using BRITEVEX.Machines.Slots.Games.Common;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Balance;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash.Ways;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.NInRow;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents;
    using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
    using BRITEVEX.Machines.Slots.Games.Common.EventSystem;
    using BRITEVEX.Machines.Slots.Games.Common.Features;
    using BRITEVEX.Machines.Slots.Games.Common.Features.JoiningExpandingWild;
    using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
    using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
    using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
    using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
    using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
    using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
    using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components;
    using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
    using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
    using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
    using BRITEVEX.Machines.Slots.Games.Common.Respin;
    using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
    using BRITEVEX.Machines.Slots.Info.FeatureManager;
    using BRITEVEX.Machines.Slots.RespinsSlot;
    using BRITEVEX.TextValueFormatter;
    using BRITEVEX.TextValueFormatter.Implementation.Container;

    using WinLinesMapping = BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping;
    using BackgroundSoundComponent = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundComponent; // the machine configures it with a resource path and sound configuration

    #endregion

    /// <summary>
    /// Game-level component set that keeps the inherited register-then-configure pipeline and
    /// overrides both steps.
    /// </summary>
    internal class SlotComponents487 : MultiDefaultSlotWithFeatureManagerComponents
    {
        #region Fields

        /// <summary>
        /// Picks a replacement icon from a reel index, a random source and a free-spins flag. It is
        /// protected, so a derived set can assign its own picker. The enumerator's setup delegate
        /// reads this field when that delegate runs, so whatever value the field holds at that
        /// moment is the picker the enumerator gets.
        /// </summary>
        protected Func<int, Random, bool, int> CorrectFunction;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Passes the factory and slot context straight to the base and installs the default icon
        /// picker.
        /// </summary>
        public SlotComponents487(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
            // The default picker ignores the reel index and the free-spins flag and draws
            // uniformly from ReplacingIconsSource. Random.Next excludes its upper bound, so a
            // 4-element source yields indexes 0 to 3. An empty source makes Next(0, 0) return 0,
            // and indexing the array then throws IndexOutOfRangeException.
            this.CorrectFunction = (reelIndex, random, isFreeSpins) => HappyLionCrackItConstants
                .ReplacingIconsSource[random.Next(0, HappyLionCrackItConstants.ReplacingIconsSource.Length)];
        }

        #endregion

        #region Methods

        /// <summary>
        /// Base registration runs first so that the generic components named below are already
        /// listed when they are replaced, removed or aliased. From then on, each call here edits
        /// the list in the order written.
        /// </summary>
        protected override void Register()
        {
            base.Register();
            // The three data-driven spin animations give way to game-specific ones, and a separate
            // respin animation is appended. Configure later sets a jackpot feature id on all four
            // and a start delay on the respin one.
            this.Replace(typeof(DataDrivenRegularSpinAnimationComponent),
                typeof(HappyLionCrackItRegularSpinAnimationComponent), false);
            this.Replace(typeof(DataDrivenFreeSpinsAnimationComponent),
                typeof(HappyLionCrackItFreeSpinsAnimationComponent), false);
            this.Replace(typeof(DataDrivenScatterAnimationComponent),
                typeof(HappyLionCrackItScatterAnimationComponent), false);
            this.Append(typeof(HappyLionCrackItRespinAnimationComponent));
            this.Append(typeof(BackgroundSoundComponent));
            this.Append(typeof(WelcomeSoundComponent));
            // Emotion sounds are swapped for the postponed custom variant.
            this.Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent), false);

            this.Replace(typeof(DefaultBottomPanelComponent), typeof(CashSlotFaceliftBottomPanelComponent), false);

            // The free-spin popups are swapped with InsertInsteadOf. Configure later gives these
            // two inserted types their popup builders, so the type names must match in both
            // places.
            this.InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(StartFreeSpinsPopupComponent));
            this.InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));

            this.Replace(typeof(MultiEngineFreeSpinsBackgroundComponent),
                typeof(CashSlotMultiEngineFreeSpinsBackgroundComponentV3), false);
            this.Replace(typeof(FreeSpinsIndicatorComponent),
                typeof(HappyLionCrackItFreeSpinsIndicatorComponent), false);
            // The generic icon enumerator is replaced by the game enumerator. Its setup delegate
            // hands it the shared slots context and the icon picker. The state machine receives
            // the same slots context in Configure.
            this.Replace<MultiEngineIconEnumeratorComponent, HappyLionCrackItIconEnumeratorComponent>(
                delegate(HappyLionCrackItIconEnumeratorComponent c)
                    {
                        c.CashSlotsContext = HappyLionCrackItConstants.HappyLionCrackItSlotsContext;
                        c.CorrectFunction = this.CorrectFunction;
                    },
                true);
            // Also registers the game enumerator under IMultiEngineIconEnumerator.
            this.SetAliases(typeof(HappyLionCrackItIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));

            // Uses the line model variant without win lines.
            this.Replace(typeof(MultiEngineLineModelComponent), typeof(MultiEngineNoWinLinesLineModelComponent), true);
            // Appends the independent-reel event system under BaseEngineEventSystemComponent.
            // Configure sets up engine 1 with the independent slot parameters.
            this.AppendAs(typeof(MultiIndependentReelEngineEventSystemComponent),
                typeof(BaseEngineEventSystemComponent));
            // The reel engine switcher replaces the default reel engine. The aliases below tie it
            // to the switcher interface and to both reel engine component types.
            this.Replace(typeof(DefaultMultiEngineReelEngineComponent), typeof(CashSlotReelEngineSwitcherComponent),
                true);
            this.SetAliases(typeof(CashSlotReelEngineSwitcherComponent), typeof(IMultiEngineSwitcher),
                typeof(MultiEngineReelEngineComponent), typeof(DefaultMultiEngineReelEngineComponent));

            this.Append(typeof(IconMultiReelActionSourceComponent));

            // Appended under PostponedConditionComponent. Configure gives it the two nudging-wild
            // feature set ids. CashSlotPostponedConditionComponent is appended under the same type
            // further down.
            this.AppendAs(typeof(FeaturePostponedConditionComponent), typeof(PostponedConditionComponent));
            // The generic reels-action data builder and feature builder are removed. Their places
            // are taken by the game reels-action builder, appended as
            // MultiReelActionDataBuilderPassiveLogicComponent, and by
            // CashSlotFeatureBuilderComponent, appended as IAnalyzeResponse.
            this.Remove(typeof(MultiEngineReelsActionDataBuilderComponent));
            this.Append(typeof(ShowPopupComponent));
            this.Remove(typeof(MultiEngineFeatureBuilderComponent));
            // Configure fills this builder with the game's feature sets.
            this.AppendAs(typeof(CashSlotFeatureBuilderComponent), typeof(IAnalyzeResponse));
            this.Replace(typeof(ReelsActionSourceComponent), typeof(CashSlotMultiReelsActionSourceComponent), false);

            this.Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent), false);

            this.Append(typeof(CashSlotMultiReelDataBuilderSelectorComponent));

            // Respin-aware autospin, plus a requestor component appended for respins.
            this.Replace(typeof(AutospinComponent), typeof(RespinAutospinComponent), false);
            this.Append(typeof(RespinsRequestorComponent));
            this.Replace(typeof(ShowLinesComponent), typeof(CashSlotShowLinesComponent), false);

            // Passive icon action builder appended under the base passive-logic type.
            this.AppendAs(typeof(CashSlotIconMultiReelActionDataBuilderPassiveLogicComponent),
                typeof(IconMultiReelActionDataBuilderPassiveLogicComponent));

            // Configure gives this builder its reel delay, context and icon replacer.
            this.AppendAs(typeof(HappyLionCrackItReelsActionDataBuilderComponent),
                typeof(MultiReelActionDataBuilderPassiveLogicComponent));

            // Game state machine; Configure gives it the combined respin and regular-spin icon
            // replacer.
            this.Replace(typeof(MultiEngineGameStateMachineWithFeatureManagerComponent),
                typeof(HappyLionCrackItGameStateMachineComponent), false);

            // The render component is replaced and then aliased back to the type it replaced.
            // Configure sets comparer factories on it for engines 0 and 1.
            this.Replace(typeof(MultiEngineIconRenderObjectComponent),
                typeof(CashSlotMultiEngineIconRenderObjectComponent), true);
            this.SetAliases(typeof(CashSlotMultiEngineIconRenderObjectComponent), typeof(MultiEngineIconRenderObjectComponent));

            // Mega-win popup driven by events.
            this.Replace(typeof(MegaWinPopupComponent), typeof(EventBasedMegaWinPopupComponent), false);

            this.AppendAs(typeof(CashSlotPostponedConditionComponent), typeof(PostponedConditionComponent));

            // End-of-spin events go to the postponed composite handler.
            this.Replace(typeof(EndSpinCompositeEventHandlerComponent),
                typeof(PostponedCompositePanelessEventHandlerComponent), false);

            // Balance handling specific to this family of slots.
            this.Replace(typeof(BalanceComponent), typeof(CashSlotsBalanceComponent), false);

            // The chain priority controller is swapped for the feature-states respin variant.
            this.Replace(typeof(HmbChainPriorityController), typeof(HmbChainPriorityFeatureStatesRespinController),
                false);

            // Extra components are appended here. PersonalJackpotsComponent receives its machine
            // key table in Configure.
            this.Append(typeof(IconReplacementMultiEngineComponent));
            this.Append(typeof(CashSlotAdditionalUiElementsComponent));
            this.Append(typeof(CashSlotUpdateCounterFeatureComponent));
            this.Append(typeof(PersonalJackpotsComponent));

            // N-in-row popup replacement whose setup delegate stops it from showing during free
            // spins.
            this.Replace<MultiEngineNInRowPopupComponent, CashSlotMultiEngineNInRowPopupComponent>(
                delegate(CashSlotMultiEngineNInRowPopupComponent c) { c.ShowDuringFreeSpins = false; }, false);
        }

        /// <summary>
        /// Base configuration runs first. Each Configure&lt;T&gt; below targets one component type,
        /// and many of them are types that Register put in place. Renaming a replacement there
        /// means renaming the matching Configure target here.
        /// </summary>
        protected override void Configure()
        {
            base.Configure();

            this.Configure<FeaturePostponedConditionComponent>(
                delegate(FeaturePostponedConditionComponent c)
                    {
                        // Both ids belong to nudging-wild feature sets that are registered in the
                        // feature builder further down.
                        c.SetFeatureSetIds("NudgingWildFeature", "NudgingWildAnimFeatureId");
                    });

            this.Configure<CashSlotMultiEngineFreeSpinsBackgroundComponentV3>(
                delegate(CashSlotMultiEngineFreeSpinsBackgroundComponentV3 c)
                    {
                        // Free-spins background states come from the constants.
                        c.SetStates(HappyLionCrackItConstants.FreeSpinsElementsStateNames);
                    });

            this.Configure<CashSlotFaceliftBottomPanelComponent>(
                delegate(CashSlotFaceliftBottomPanelComponent c)
                    {
                        // The first argument is the same 243 given to engine 0's WinLinesMapping.
                        // The first array lists "Respin" and "CoinsGrabFeature", and the second
                        // lists only "CoinsGrabFeature". Both feature names must match the feature
                        // sets registered below.
                        c.PresenterFactory = new CashSlotWaysFaceliftBottomPanelPresenterFactory(243,
                            new[] { "Respin", "CoinsGrabFeature" },
                            new[] { "CoinsGrabFeature" });
                        c.UseLockControlManager = true;
                    });

#region MultiSlot part

            // Two engines are set up. Engine 0 uses SlotParams with WinLinesMapping(1, 243).
            // Engine 1 uses SlotParamsIndependent with WinLinesMapping(0, 0). These engine indexes
            // are the same ones used for the comparer factories further down.
            this.Configure<MultiEngineReelConfigComponent>(
                delegate(MultiEngineReelConfigComponent c)
                    {
                        c.AddEngineConfig(
                            0,
                            0,
                            0,
                            HappyLionCrackItConstants.SlotParams,
                            new WinLinesMapping(1, 243));
                        c.AddEngineConfig(
                            1,
                            0,
                            0,
                            HappyLionCrackItConstants.SlotParamsIndependent,
                            new WinLinesMapping(0, 0));
                    });

            this.Configure<MultiEngineIconModelComponent>(
                delegate(MultiEngineIconModelComponent c)
                    {
                        // The icon model factory also carries the sound mapping from the
                        // constants.
                        c.SetIconModelFactory(
                            new CashSlotMappedIconModelFactory(
                                100,
                                HappyLionCrackItConstants.SoundMapping));
                    });
#endregion
            this.Configure<CashSlotFeatureBuilderComponent>(
                delegate(CashSlotFeatureBuilderComponent c)
                    {
                        // Every feature set the game uses is registered here. The nudging-wild
                        // sets take their icons and collection config from the constants. Coin
                        // grab is built with false. The win-line combination set reuses the
                        // constants' WinLinesMapping.
                        c
                            .WithFeatureSets(
                                new HappyLionWildsAddedFeatureSet(),
                                new CrackItAnimationFeatureSet(),
                                new HappyLionCrackItChainReactionFeatureSet(),
                                new HappyLionCrackItNudgingWildFeatureSet(HappyLionCrackItConstants.NudgingWildIcons),
                                new HappyLionCrackItNudgingWildAnimFeatureSet(HappyLionCrackItConstants
                                    .CollectionIconConfig),
                                new HappyLionCrackItCoinsGrabFeatureSet(false),
                                new HappyLionCrackItAdjacentChipsFeatureSet(),
                                new FastCashWaysFeatureSet(
                                    2,
                                    HappyLionCrackItConstants.FastCashBaseGameIconIndexes),
                                new CashSlotRespinBackgroundSoundFeatureSet(
                                    new CashSlotSoundChangeConditionForStickyIcons(13u)
                                        .SoundChangeCondition),
                                new HappyLionCrackItRespinFeatureSet(),
                                new HappyLionMultiEngineWinLineCombinationFeatureSet(
                                    HappyLionCrackItConstants.WinLinesMapping,
                                    new DefaultIconsProvider(new[] { 3 })));
                        // The event name string must match the event that is raised elsewhere.
                        c.WithAnalyzeOnEvents("RebuildAllFeatures");
                    });
            this.Configure<HappyLionCrackItGameStateMachineComponent>(
                delegate(HappyLionCrackItGameStateMachineComponent c)
                    {
                        // Two CashSlotIconReplacer instances are combined. The ReSpin
                        // target/source pair is built with last argument 1, and the RegularSpin
                        // pair with last argument 0.
                        c.IconReplacer =
                            new ComplexIconReplacer(
                                new CashSlotIconReplacer(
                                    HappyLionCrackItConstants.ReSpinTargetIconReplace,
                                    HappyLionCrackItConstants.ReSpinSourceIconReplace,
                                    1),
                                new CashSlotIconReplacer(
                                    HappyLionCrackItConstants.RegularSpinTargetIconReplace,
                                    HappyLionCrackItConstants.RegularSpinSourceIconReplace,
                                    0));
                        // Same slots context as the icon enumerator, so both read the same game
                        // data.
                        c.CashSlotsContext = HappyLionCrackItConstants.HappyLionCrackItSlotsContext;
                        c.UseLockControlManager = true;
                    });
            this.Configure<BackgroundSoundComponent>(
                delegate(BackgroundSoundComponent c)
                    {
                        // Default sound action config plus the scene resource path for the
                        // background sound.
                        c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
                        c.SetResourcePath("slot/sounds/background/scene.object");
                    });

            this.Configure<CashSlotMultiEngineIconRenderObjectComponent>(
                delegate(CashSlotMultiEngineIconRenderObjectComponent c)
                    {
                        // The static render gets the same comparer infos for engines 0 and 1. The
                        // animated render below receives a factory only for engine 0.
                        c.SetIconComparerFactory(0,
                            new GroupIconComparerFactory(HappyLionCrackItConstants.IconComparerInfos));
                        c.SetIconComparerFactory(1,
                            new GroupIconComparerFactory(HappyLionCrackItConstants.IconComparerInfos));
                    });
            this.Configure<MultiEngineAnimIconRenderObjectComponent>(
                delegate(MultiEngineAnimIconRenderObjectComponent c)
                    {
                        c.SetIconComparerFactory(
                            0,
                            new GroupIconComparerFactory(HappyLionCrackItConstants.IconComparerInfos));
                    });

            this.Configure<StartFreeSpinsPopupComponent>(
                delegate(StartFreeSpinsPopupComponent c)
                    {
                        // Separate builders and scene resources for the first trigger and for a
                        // retrigger.
                        c.SetStartPopupBuilder(
                            new StartFreeSpinPopupBuilder("slot/popups/freespins/start.object"));
                        c.SetAdditionalPopupBuilder(
                            new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger.object"));
                    });
            this.Configure<EndFreespinsPopupComponent>(
                delegate(EndFreespinsPopupComponent c)
                    {
                        // Both end-popup builders are given the same scene resource.
                        c.SetWinEndPopupBuilder(
                            new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                        c.SetLoseEndPopupBuilder(
                            new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                    });
            this.Configure<ShowPopupComponent>(
                delegate(ShowPopupComponent c)
                    {
                        // Each event name is mapped to the builder that creates the popup command
                        // for it. The jackpot builder reuses PersonalJackpotKeysByMachineId, which
                        // PersonalJackpotsComponent also receives at the end of Configure.
                        c.AddShowPopupCommandBuilder(
                            "ShowWelcomeCoinGrabPopupEvent",
                            new HappyLionCrackItWelcomeCoinGrabShowPopupCommandBuilder(
                                "slot/popups/coinGrabStart/scene.object"));
                        // Coin-grab win amounts are formatted through a range format container
                        // built from the simple preset.
                        c.AddShowPopupCommandBuilder(
                            "ShowWinCoinGrabPopupEvent",
                            new CashSlotCoinGrabShowWinPopupCommandBuilder(
                                new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer),
                                "slot/popups/coinGrabWin/scene.object"));
                        c.AddShowPopupCommandBuilder(
                            "ReelsJackpotShowPopupEvent",
                            new PersonalJackpotShowPopupCommandBuilder(
                                new SimpleRangeFormatContainer(),
                                HappyLionCrackItConstants.PersonalJackpotKeysByMachineId));
                    });

            // Respin animation gets the jackpot feature id value shared with the regular-spin and
            // free-spins animations, plus the delay of 1000 before the respin begins.
            this.Configure<HappyLionCrackItRespinAnimationComponent>(
                delegate(HappyLionCrackItRespinAnimationComponent c)
                    {
                        c.JackpotFeatureId = string.Empty;
                        c.DelayBeforeRespinBegin = 1000;
                    });
            this.Configure<HappyLionCrackItRegularSpinAnimationComponent>(
                delegate(HappyLionCrackItRegularSpinAnimationComponent c)
                    {
                        c.JackpotFeatureId = string.Empty;
                    });
            this.Configure<HappyLionCrackItFreeSpinsAnimationComponent>(
                delegate(HappyLionCrackItFreeSpinsAnimationComponent c)
                    {
                        c.JackpotFeatureId = string.Empty;
                    });

            // Reels-action builder settings.
            this.Configure<HappyLionCrackItReelsActionDataBuilderComponent>(
                delegate(HappyLionCrackItReelsActionDataBuilderComponent c)
                    {
                        // ReelDelay is set to 5000. The context is built from -1, a one-element
                        // array holding -1, false and null. The icon replacer runs nudging-wild
                        // and jackpot replacement together.
                        c.ReelDelay = 5000;
                        c.Context = new CashSlotMultiReelActionDataBuilderContext(
                            -1,
                            new[] { -1 },
                            false,
                            null);
                        c.IconReplacer =
                            new ComplexIconReplacer(
                                new HappyLionCrackItNudgingWildIconReplacement(),
                                new HappyLionCrackItJackpotIconReplacement());
                    });

            this.Configure<CashSlotReelEngineSwitcherComponent>(
                delegate(CashSlotReelEngineSwitcherComponent c)
                    {
                        // The switcher's activity detector comes from the cash-slot detector type.
                        c.SetActivityDetector(
                            new CashSlotIsActiveDetector());
                    });

            this.Configure<PersonalJackpotsComponent>(
                delegate(PersonalJackpotsComponent c)
                    {
                        // Same key table that the jackpot popup builder received above.
                        c.KeysByMachineId = HappyLionCrackItConstants.PersonalJackpotKeysByMachineId;
                    });
        }
#endregion
    }
}
