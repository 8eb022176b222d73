/*
 * Assembles the component setup for game 400 on top of the default feature-manager slot. The
 * constructor fills shared data from FuHaiConstants. Register then adds, swaps and removes
 * component types, and Configure sets up those components and the list of feature sets. Several
 * values cross these phases and are kept in fields for Configure and ConfigureIconEnumerator to
 * read: the mystery trigger ids, the icon and sound mappings, the stop-icon replacement map and
 * the random replacement picker. The jackpot name pattern and the jackpot ids appear both in
 * Register and in Configure.
 */
using System;
using System.Collections.Generic;
using Autofac;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PopoutError;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.Hints;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.Popout;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.Popout.FSAmountPopout;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.PostponedWindowDisplayComponent;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Context.Factories;
using BRITEVEX.Machines.Slots.Context.Factories.ChipsLobby;
using BRITEVEX.Machines.Slots.Context.Factories.DefaultPopups.Hints;
using BRITEVEX.Machines.Slots.Context.Factories.ErrorPopout;
using BRITEVEX.Machines.Slots.Context.Factories.FreeSpins;
using BRITEVEX.Machines.Slots.Context.Factories.FreeSpins.Popups;
using BRITEVEX.Machines.Slots.Context.Factories.PopoutPopup.FsAmountPopoutPopup;
using BRITEVEX.Machines.Slots.Context.Factories.PopupsWithDelayComponent;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Highlight;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenConfiguration.Common;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenConfiguration.Common.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication;
using BRITEVEX.Machines.Slots.Games.Common.GameSounds.StartWinRollUpSounds;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.WinCollection.BigWin;
using BRITEVEX.Machines.Slots.Games.Common.WinCollection.PostWin;
using BRITEVEX.Machines.Slots.Games.Common.WinCollection.StartWinRollUp;
using BRITEVEX.Machines.Slots.Games.WaysGames;
using BRITEVEX.Machines.Slots.Games.WaysGames.BetMenu;
using BRITEVEX.Machines.Slots.Games.WaysGames.IconReplacement;
using BRITEVEX.Machines.Slots.Games.WaysGames.MysterySymbol;
using BRITEVEX.Machines.Slots.Games.WaysGames.SoundsStateMachine;
using BRITEVEX.Machines.Slots.Games.WaysGames.WinCollection;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Machine;
using BRITEVEX.Machines.Slots.NoWinLinesSlot.Components;
using BRITEVEX.Machines.Slots.NoWinLinesSlot.Context;
using BottomPanelComponent = BRITEVEX.Machines.Slots.Components.BottomPanelComponents.BottomPanelComponent;
using DefaultBottomPanelComponent = BRITEVEX.Machines.Slots.Components.BottomPanelComponents.DefaultBottomPanelComponent;
using LineModelComponent = BRITEVEX.Machines.Slots.Components.LineModelComponent;
using BRITEVEX.Machines.Games.Game400.Slot;
using BRITEVEX.Machines.Games.Game400.Slot.Animations;
using BRITEVEX.Machines.Games.Game400.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game400.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game400.Slot.FreeSpins.Popups;
using BRITEVEX.Machines.Games.Game400.Slot.FuHaiFlyIcon;
using BRITEVEX.Machines.Games.Game400.Slot.IconReplacement;
using BRITEVEX.Machines.Games.Game400.Slot.Icons;
using BRITEVEX.Machines.Games.Game400.Slot.MultiJackpotFeature;
using BRITEVEX.Machines.Games.Game400.Slot.MysterySymbol;
using BRITEVEX.Machines.Games.Game400.Slot.Nudging;
using BRITEVEX.Machines.Games.Game400.Slot.NudgingWildAnimation;
using BRITEVEX.Machines.Games.Game400.Slot.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.ModelProviderFactories;

namespace BRITEVEX.Machines.Games.Game400
{
    internal class SlotComponents400 : DefaultSlotWithFeatureManagerComponents
    {
        #region Constructors

        /// <summary>
        /// The fields set here are read later by Configure and ConfigureIconEnumerator, so they
        /// must hold their values before those run.
        /// </summary>
        public SlotComponents400(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
            this.IconMapping = FuHaiConstants.IconMapping;
            this.SoundMapping = FuHaiConstants.SoundMapping;
            // Both mystery feature sets and the MYSTERY_ICON entry below share the same
            // MysteryTriggerFeatureIds array. The regular set, the free-spins set and the
            // stop-icon replacement therefore react to the same trigger ids.
            MysterySymbolFeatureSet = new MysterySymbolFeatureSet(FuHaiConstants.MysteryTriggerFeatureIds);
            FsMysterySymbolFeatureSet = new FreeSpinsMysterySymbolFeatureSet(FuHaiConstants.MysteryTriggerFeatureIds);
            // Maps each feature type string to its trigger feature ids. Configure hands this array
            // to FuHaiReelsActionDataBuilderComponent.
            ReplaceStopIconsFeatureTypesToIdsMap = new KeyValuePair<string, int[]>[]
            {
                new KeyValuePair<string, int[]>("MYSTERY_ICON", FuHaiConstants.MysteryTriggerFeatureIds),
                new KeyValuePair<string, int[]>("ICON_REPLACEMENT", FuHaiConstants.NudgingTriggerFeatureIds)
            };

            // Picks one entry of ReplacingIconsSource uniformly and ignores the reel index and the
            // free-spins flag. Random.Next excludes its upper bound, so with four entries the
            // index runs from 0 to 3. With an empty source, Next(0, 0) returns 0 and the indexing
            // throws.
            CorrectFunction = (reelIndex, random, isFreeSpins) =>
                FuHaiConstants.ReplacingIconsSource[random.Next(0, FuHaiConstants.ReplacingIconsSource.Length)];
        }

        #endregion

        #region Methods

        /// <summary>
        /// Base registration runs first, and each call after it edits the resulting set. Replace
        /// puts a game type in place of a base type, Remove drops a type, and Append and AppendAs
        /// add types, some with a setup delegate.
        /// </summary>
        protected override void Register()
        {
            base.Register();

            Append<JackpotIndicationComponent>(jp =>
            {
                // The same JackpotIds and name pattern are also given to
                // JackpotIndicationFeatureSet in Configure, so a change here should be made there
                // too.
                jp.SetJackpotIds(FuHaiConstants.JackpotIds);
                jp.SetIndicatorsNamePattern("txt_jackpot_{0}");
                jp.SetShouldHideOnFreeSpins(false);
            });

            //Lines
            Replace(typeof(LineModelComponent), typeof(NoWinLinesLineModelComponent));

            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld));

            //Reels
            Replace(typeof(ReelsActionSourceComponent), typeof(NoBlinkReelsActionSourceComponent));

            //Popups
            Remove(typeof(NInRowPopupComponent));

            //Composite
            Replace(typeof(EndSpinCompositeEventHandlerComponent), typeof(PostponedCompositePanelessEventHandlerComponent));
            // Adds FeaturePostponedConditionComponent under the PostponedConditionComponent type.
            // Configure later gives it four feature-set id strings.
            AppendAs(typeof(FeaturePostponedConditionComponent), typeof(PostponedConditionComponent));


            //actions
            Replace(typeof(ReelsActionDataBuilderComponent), typeof(FuHaiReelsActionDataBuilderComponent));
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(FuHaiRegularSpinAnimationComponent));
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(FuHaiFreeSpinsAnimationComponent));
            Replace(typeof(DataDrivenScatterAnimationComponent), typeof(FuHaiScatterAnimationComponent));
            Replace(typeof(DataDrivenBonusAnimationComponent), typeof(FuHaiBonusAnimationComponent));

            //emotion sound components
            Replace(typeof(PostponedEmotionSoundsComponent), typeof(PostponedCustomEmotionSoundsComponent));


            //Sounds Components
            Append(typeof(WelcomeSoundComponent));
            Append(typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent));
            Append(typeof(AutoSpinsBackgroundSoundWithStatesComponent));

            //Free Spins
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(FuHaiFreeSpinsIndicatorComponent));
            Replace(typeof(EndFreespinPopupComponent), typeof(FuHaiSeparatedEndFreespinsPopupComponent));
            Replace(typeof(FreeSpinsBackgroundComponent), typeof(FuHaiFreeSpinsBackgroundComponent));
            // FuHaiStartFreespinsPopupComponent gets its start and retrigger popup paths in
            // Configure.
            Replace(typeof(DefaultStartFreespinPopupComponent), typeof(FuHaiStartFreespinsPopupComponent));

            //Anticipation
            Append(typeof(AnticipationComponent));


            //Fake Reels
            Replace(typeof(ReelConfigComponent), typeof(SymbolReelConfigComponent));
            // The generic Replace takes ConfigureIconEnumerator as a setup callback. That callback
            // installs the fake-reels config and the constructor's CorrectFunction on the new
            // component.
            Replace<IconEnumeratorComponent, FuHaiIconEnumeratorComponent>(ConfigureIconEnumerator);

            //Popups
            Append<ShowPopupComponent>(c =>
            {
                // Registers a popup builder under the event name MultiJackpotShowPopupEvent. The
                // builder loads the jackpot-win scene object as a FuHaiPopup and initializes it
                // with the default initialize command.
                c.AddShowPopupCommandBuilder("MultiJackpotShowPopupEvent",
                    new CustomizablePopupCommandBuilder<FuHaiPopup>(
                        "slot/popups/jackPotWin/scene.object",
                        new DefaultShowPopupInitializeCommand<FuHaiPopup>()
                    )
                );
            });
        }

        protected override void Configure()
        {
            // Base configuration runs first, followed by game-specific settings, including for
            // components added or substituted in Register.
            base.Configure();

            Configure<GameStateMachineWithFeatureManagerComponent>(c =>
            {
                // Icons are swapped using the fixed pairs in FuHaiConstants.ReplaceIcons.
                c.IconReplacer = new SimpleFromIconToIconReplacer(FuHaiConstants.ReplaceIcons);
                c.NeedCheckMultisession = true;
            });

            // Builds two anticipation rules for game field 0, whose geometry gives five reels, and
            // each PossibleIconsAmountPerReels list has five entries to match. The first rule has
            // priority 0 and anticipator id 1, targets icon ids 1 and 30, has nonzero per-reel
            // amounts only on reels two to four, and needs 3 icons for a win. The second has
            // priority 1 and anticipator id 0, targets twelve icon ids, has nonzero amounts only
            // on the first and last reels, needs 2 icons, and sets its own spin speed and timing
            // values.
            AnticipationFeatureSet anticipatorFeature = new AnticipationFeatureSet(
                new[]
                {
                    new AnticipationBaseTypeConfig
                    {
                        TargetIconIds = new List<int> { 1, 30 },
                        PossibleIconsAmountPerReels = new List<int> { 0, 1, 1, 1, 0 },
                        Priority = 0,
                        GameFieldId = 0,
                        AnticipatorId = 1,
                        IconsNumForWin = 3,
                        IconsMinNumForAnticipation = 1,
                        AdditionalTimeInContinuous = -1
                    },
                    new AnticipationBaseTypeConfig
                    {
                        TargetIconIds = new List<int> { 24, 25, 26, 27, 28, 29, 31, 32, 33, 34, 35, 36 },
                        PossibleIconsAmountPerReels = new List<int> { 1, 0, 0, 0, 1 },
                        Priority = 1,
                        GameFieldId = 0,
                        AnticipatorId = 0,
                        IconsNumForWin = 2,
                        IconsMinNumForAnticipation = 1,
                        SpinSpeed = 2500,
                        AdditionalTimeInContinuous = 1500,
                        AnticipationAccelerateTime = 20
                    }
                },
                new List<GameFieldGeometryModel>
                {
                    new GameFieldGeometryModel { GameFieldIndex = 0, ReelsAmount = 5 },
                });

            // The data builder and presenters are attached before this feature set is handed to
            // FeatureBuilderComponent below.
            anticipatorFeature.ExtendDataBuilder(new AnticipatorPredicatesAggregator());
            // The presenter arrays {0} and {1} hold the same values as the two rules'
            // AnticipatorId settings.
            anticipatorFeature.SetAnticipatorPresenters(new IAnticipatorPresenter[]
            {
                new HighlightOnBounceAnimationAnticipatorPresenter(new[] { 0 }),
                new HighlightOnBounceAnimationAnticipatorPresenter(new[] { 0 }, new[] { "anticipator_bg_{0}" }, true),
                new StoppedReelSoundOnBounceAnticipatorPresenter(new[] { 0 }),
                new StoppedReelSoundOnBounceAnticipatorPresenter(new[] { 1 }),
            });

            Configure<FeatureBuilderComponent>(c =>
            {
                // All feature sets are passed as one array. The win-lines set gets icon id 21 as
                // its special sound icon, and the two mystery sets are the constructor's fields.
                // NudgingWildIcons feeds both the nudging-wild set and the icon-replacement set.
                c.WithFeatureSets(new FeatureSetBaseCore[]
                {
                    new FuHaiWinLinesFeatureSet(new[] { 21 }),
                    MysterySymbolFeatureSet,
                    FsMysterySymbolFeatureSet,
                    new JackpotIndicationFeatureSet(1800, FuHaiConstants.JackpotIds, "txt_jackpot_{0}"),
                    new FuHaiFlyIconsFeatureSet(),
                    new FuHaiMultiJackpotFeatureSet(FuHaiConstants.YinYangJackpotId),
                    anticipatorFeature,
                    new FuHaiNudgingWildFeatureSet(FuHaiConstants.NudgingWildIcons),
                    new FuHaiNudgingWildAnimFeatureSet(FuHaiConstants.CollectionIconConfig),
                    new FuHaiIconReplacementFeatureSet(FuHaiConstants.NudgingWildIcons)
                });
                // Adds BonusGameEndedEvent as the single event given to WithAnalyzeOnEvents.
                c.WithAnalyzeOnEvents(new string[]
                {
                    "BonusGameEndedEvent"
                });
            });


            Configure<DividedIconModelComponent>(c =>
            {
                // SymbolIconModelFactory(100) is wrapped in a MappedIconModelFactory together with
                // the constructor's IconMapping and SoundMapping.
                c.SetIconModelFactory(
                    new MappedIconModelFactory(new SymbolIconModelFactory(100), IconMapping, SoundMapping));
            });

            Configure<FuHaiStartFreespinsPopupComponent>(c =>
            {
                c.SetStartPopupPath("slot/popups/freespins/startWin/scene.object");
                c.SetRetriggerPopupPath("slot/popups/freespins/retrigger.object");
            });

            // The bottom panel substituted in Register gets a FuHai presenter factory built with
            // 243.
            Configure<FaceliftBottomPanelComponentOld>(c => c.PresenterFactory = new FuHaiBottomPanelPresenterFactory(243));

            // Static and animated icon render objects each get their own comparer info set from
            // FuHaiConstants.
            Configure<IconRenderObjectComponent>(c => c.SetIconComparerFactory(new GroupIconComparerFactory(FuHaiConstants.IconComparerInfos)));
            Configure<AnimIconRenderObjectComponent>(c => c.SetIconComparerFactory(new GroupIconComparerFactory(FuHaiConstants.AnimIconComparerInfos)));

            // Configures the component appended with AppendAs in Register, using four feature-set
            // id strings written as literals here.
            Configure<FeaturePostponedConditionComponent>(c => c.SetFeatureSetIds(new []
            {
                "Mystery Symbol",
                "MultiJackpot",
                "NudgingWildFeature",
                "NudgingWildAnimFeatureId",
            }));

            // Hands the constructor's map to the builder that replaced
            // ReelsActionDataBuilderComponent in Register.
            Configure<FuHaiReelsActionDataBuilderComponent>(c => c.ReplaceStopIconsFeatureTypes = ReplaceStopIconsFeatureTypesToIdsMap);
        }

        #endregion

        #region Private/Protected Fields

        /// <summary>
        /// Set in the constructor from FuHaiConstants and read in Configure when building the icon
        /// model factory.
        /// </summary>
        protected KeyValuePair<int, int>[] IconMapping;
        protected KeyValuePair<int, int>[] SoundMapping;

        /// <summary>
        /// Set in the constructor and also listed in the feature-set array in Configure.
        /// </summary>
        protected FeatureSetBase MysterySymbolFeatureSet;
        protected FeatureSetBase FsMysterySymbolFeatureSet;
        protected KeyValuePair<string, int[]>[] ReplaceStopIconsFeatureTypesToIdsMap;
        /// <summary>
        /// Takes a reel index, a random source and a free-spins flag, and returns one replacement
        /// entry. ConfigureIconEnumerator copies it onto the icon enumerator.
        /// </summary>
        protected Func<int, System.Random, bool, int> CorrectFunction;

        /// <summary>
        /// Setup callback for FuHaiIconEnumeratorComponent, passed to the generic Replace in
        /// Register.
        /// </summary>
        private void ConfigureIconEnumerator(FuHaiIconEnumeratorComponent p)
        {
            // The fake reels use an inverted reel order rule, the default rules config, reel set
            // builder and rules chain builder, and the SingleOneFromCenter mode; the last two
            // arguments are null.
            p.Config = new FakeReelsConfig(new ReelsConfigProvider(new InvertedReelsOrderRule()), new DefaultRulesConfigProvider(), new DefaultReelSetBuilder(), new DefaultRulesChainBuilder(), ReelsModeType.SingleOneFromCenter,
                    null, null);
            // The enumerator receives the constructor's picker, so changes to CorrectFunction
            // there take effect here.
            p.CorrectFunction = CorrectFunction;
            p.UseChangeFakeReelsOnResponse = true;
        }
        #endregion
    }
}
