/*
 * Builds the component set for slot game 465 on top of the multi-engine slot base with a feature
 * manager. Register swaps base components for game-specific variants, appends extra ones and binds
 * several of them under interfaces. Configure then feeds data to those components, including ones
 * that only Register adds, such as the dashboard progress and picker minigame components. The reel
 * layout is written in more than one place and must agree: 5 reels of 3 rows, scatter icons 1 and
 * 18. The ProgressiveFeatureId constant links the total-bet segmentation to the progressive
 * locker.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Games.Game465.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress;
using BRITEVEX.Machines.Games.Game465.Slot.FlyIconFeature;
using BRITEVEX.Machines.Games.Game465.Slot.FreeSpinFlyIconFeature;
using BRITEVEX.Machines.Games.Game465.Slot.FreeSpinProgressiveFeature;
using BRITEVEX.Machines.Games.Game465.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game465.Slot.MiniGame;
using BRITEVEX.Machines.Games.Game465.Slot.ProgressiveMeterFeature;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.BaseFeatureContainerElements.Core;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Games.Game465
{
    internal class SlotComponents465 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Shared by SegmentationTotalBetComponent's feature list and the progressive locker's
        /// segmentation id. Changing it here keeps the two pointing at the same feature.
        /// </summary>
        private const string ProgressiveFeatureId = "PROGRESSIVE_FEATURE_465";

        /// <summary>
        /// Passes both arguments to the base class and keeps no state of its own.
        /// </summary>
        public SlotComponents465(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
        }

        /// <summary>
        /// base.Register runs first. The Replace and InsertInsteadOf calls below name types such as
        /// DefaultBottomPanelComponent that this class never appends itself, so they act on what
        /// the base registered. The boolean third argument to Replace differs from call to call, so
        /// copy it as it stands when adding entries.
        /// </summary>
        protected override void Register()
        {
            base.Register();
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponent), false);
            Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent), false);
            Append(typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent));
            Append(typeof(AutoSpinsBackgroundSoundWithStatesComponent));
            Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent), false);
            Replace(typeof(StubCompositeTotalBetComponent), typeof(CompositeTotalBetComponent), true);
            // AppendAs registers the component under the given interface. The interface is what
            // IFeatureBet, ITotalBetSegmentation and similar consumers look up.
            AppendAs(typeof(ConstantsFeatureBetComponent), typeof(IFeatureBet));
            Append(typeof(PinataDashboardProgressComponent));
            Replace(typeof(MultiEngineLineModelComponent), typeof(MultiEngineNoWinLinesLineModelComponent), true);
            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent), false);
            // Swaps in the X-in-row popup; the next line makes it resolvable as
            // XInRowPopupComponent as well.
            InsertInsteadOf(typeof(MultiEngineNInRowPopupComponent), typeof(MultiEngineXInRowPopupComponent));
            SetAliases(typeof(MultiEngineXInRowPopupComponent), new[] { typeof(XInRowPopupComponent) });
            AppendAs(typeof(SegmentationTotalBetComponent), typeof(ITotalBetSegmentation));
            Replace(typeof(StubBetRangeComponent), typeof(BetRangeComponent), true);
            // The locker registered here is configured below with the same ProgressiveFeatureId as
            // the total-bet segmentation appended two lines above.
            AppendAs(typeof(SegmentationTotalBetProgressiveLockerComponent), typeof(IProgressiveLock));
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(PinataRegularSpinAnimationComponent), false);
            Replace(typeof(DataDrivenScatterAnimationComponent), typeof(PinataScatterAnimationComponent), false);
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(PinataFreeSpinsAnimationComponent), false);
            AppendAs(typeof(BonusGameCoinsRewardComponent), typeof(IBonusGameReward));
            // Two components are registered under IBonusGameDetector, this one and the
            // feature-message detector on the next line. Any lookup of that interface must expect
            // more than one.
            AppendAs(typeof(BonusGameSlotStartDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(BonusGameFeatureMessageDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(BonusGameStorageComponent), typeof(IBonusGameStorage));
            AppendAs(typeof(BonusGameManagerComponent), typeof(IFeature));
            Append(typeof(MeritsComponent));
            Append(typeof(PickerMinigameSetComponent));
            // These popup components are each configured twice in Configure. Removing one of them
            // here leaves those Configure calls without a target.
            InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(StartFreeSpinsPopupComponent));
            InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));
            Replace(typeof(FreeSpinsBackgroundComponent), typeof(FixedFreeSpinsBackgroundComponent), false);
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(FixedFreeSpinsIndicatorComponent), false);
            Append(typeof(WelcomeSoundComponent));
            Append(typeof(AnticipationComponent));
            Replace(typeof(HmbDefaultStartGameController), typeof(HmbConditionalStartGameController), false);
        }

        /// <summary>
        /// base.Configure runs before the game-specific settings, so the values set below are
        /// applied after whatever the base sets.
        /// </summary>
        protected override void Configure()
        {
            base.Configure();

            // Describes a single game field, index 0, with 5 reels. It is passed only to the
            // anticipation feature set and must match the 5 columns in the reel config below.
            var gameFieldGeometry = new List<GameFieldGeometryModel>
            {
                new GameFieldGeometryModel { GameFieldIndex = 0, ReelsAmount = 5 }
            };

            // EndFreespinsPopupComponent is configured again at the end of this method with a
            // different win builder. The lose builder and the range formatter are set only here.
            Configure<EndFreespinsPopupComponent>(c =>
            {
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.Formatter = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
            });

            // Configured again further down with a different start builder. The retrigger builder
            // and its resource path are the same in both calls.
            Configure<StartFreeSpinsPopupComponent>(c =>
            {
                c.SetStartPopupBuilder(new StartFreeSpinPopupBuilder("slot/popups/freespins/start.object"));
                c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger.object"));
            });

            // TargetIconIds 1 and 18 match the scatterIcons of the reel config.
            // PossibleIconsAmountPerReels has one entry per reel, five in all, matching
            // ReelsAmount 5. GameFieldId 0 matches the geometry index. IconsMinNumForAnticipation
            // is 2 and IconsNumForWin is 3. The set is built before the feature builder so it can
            // be included in its feature list.
            var anticipatorFeature = new AnticipationFeatureSet(
                new[]
                {
                    new AnticipationBaseTypeConfig
                    {
                        TargetIconIds = new List<int> { 1, 18 },
                        PossibleIconsAmountPerReels = new List<int> { 1, 1, 1, 1, 1 },
                        GameFieldId = 0,
                        AnticipatorId = 0,
                        Priority = 0,
                        IconsNumForWin = 3,
                        IconsMinNumForAnticipation = 2,
                        SpinSpeed = 3500,
                        AdditionalTimeInContinuous = 1500,
                        AnticipationAccelerateTime = 20
                    }
                },
                gameFieldGeometry);
            // Adds a predicates aggregator to the anticipation data builder; the other two
            // arguments are passed as null.
            anticipatorFeature.ExtendDataBuilder(new AnticipatorPredicatesAggregator(), null, null);
            // Registers a single presenter for the anticipation feature.
            anticipatorFeature.SetAnticipatorPresenters(new IAnticipatorPresenter[]
            {
                new StoppedReelSoundOnStopAnticipatorPresenter(new[] { 0 })
            });

            // Settings are passed as a string-keyed dictionary, so a misspelled key is not caught
            // when compiled. waysCount 243 equals winLinesCount in the reel config. It is 3 rows
            // raised to the power of 5 reels: 3×3×3×3×3 = 243.
            Configure<FaceliftBottomPanelComponent>(c =>
            {
                c.InitData(new Dictionary<string, object>
                {
                    { "isTotalWin", true },
                    { "isTotalWinIndicator", true },
                    { "waysCount", 243 },
                    { "eventDto", true },
                    { "isWelcome", true },
                    { "title", "ways" },
                    { "isFeatureBet", true },
                    { "isMaxBetTooltipBlock", false },
                    { "changingMultiplierPresenter", true }
                });
            });

            // Lists the feature sets the multi-engine feature builder runs, ending with the
            // anticipation set built above. The win-line set receives one WinLinesMapping per
            // PinataConstants.ReelMapping entry.
            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                c.WithFeatureSets(new FeatureSetBaseCore[]
                {
                    new MultiEngineWinLineCombinationFeatureSet(
                        PinataConstants.ReelMapping.Select(r => r.WinLinesMapping).ToArray(),
                        null, null, 1, null, null, false, null),
                    new PinataFlyIconFeatureSet(),
                    new PinataProgressiveMeterFeatureSet(),
                    new PinataProgressiveFeatureSet(),
                    new PinataFreeSpinFlyIconsFeatureSet(PinataConstants.FreeSpinFlyIconIds),
                    anticipatorFeature
                });
                // Adds MinigameEndedEvent to the events on which the builder analyzes features.
                c.WithAnalyzeOnEvents(new[] { "MinigameEndedEvent" });
            });

            // Sets up the dashboard progress component appended in Register. It gets a resource
            // path and a container that joins a composite data builder with an action source.
            Configure<PinataDashboardProgressComponent>(c =>
            {
                c.SetResourcePath("slot/popups/bonusMaps/scene.object");
                c.SetContainer(new Container<PinataDashboardProgressDto>(
                    new PinataDashboardProgressCompositeDataBuilder(),
                    new PinataDashboardProgressActionSource()));
            });

            // One reel config for one game field: 3 rows by 5 columns, origin at column 0 and row
            // 0. Icon 2 is wild, and icons 1 and 18 are scatters. These ids must stay in step with
            // the anticipation TargetIconIds.
            Configure<MultiEngineReelConfigComponent>(c =>
            {
                c.InitData(new Dictionary<string, object>
                {
                    {
                        "ReelsConfigs", new List<Dictionary<string, object>>
                        {
                            new Dictionary<string, object>
                            {
                                { "rows", 3 },
                                { "columns", 5 },
                                { "wildIcons", new[] { 2 } },
                                { "scatterIcons", new[] { 1, 18 } },
                                { "leftColumn", 0 },
                                { "topRow", 0 },
                                { "sequentialStartingIndex", 0 },
                                { "winLinesCount", 243 }
                            }
                        }
                    }
                });
            });

            // The only data given to the reels action data builder is this flag.
            Configure<MultiEngineReelsActionDataBuilderComponent>(c =>
            {
                c.InitData(new Dictionary<string, object>
                {
                    { "IsNeedToHandleReelsAccelerationByAnticipationParams", true }
                });
            });

            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                c.InitData(new Dictionary<string, object> { { "formatType", null } });
            });
            // The fake-reels enumerator that Register put in place of
            // MultiEngineIconEnumeratorComponent is also exposed under IMultiEngineIconEnumerator.
            // This alias is set here in Configure, not in Register.
            SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), new[] { typeof(IMultiEngineIconEnumerator) });

            // Turns the X-in-row popup off both on big wins and during free spins.
            Configure<MultiEngineXInRowPopupComponent>(c =>
            {
                c.InitData(new Dictionary<string, object>
                {
                    { "showOnBigWins", false },
                    { "showDuringFreeSpins", false }
                });
            });

            // The static and the animated icon render components get the same comparer factory at
            // index 0, both built from PinataConstants.IconComparerInfos. Change the two together.
            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(PinataConstants.IconComparerInfos));
            });

            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(PinataConstants.IconComparerInfos));
            });

            Configure<SegmentationTotalBetComponent>(c =>
            {
                // Turns off ShouldSendEventImmediately and ties segmentation to the progressive
                // feature id.
                c.ShouldSendEventImmediately = false;
                c.SetFeaturesIds(new[] { ProgressiveFeatureId });
            });

            Configure<SegmentationTotalBetProgressiveLockerComponent>(c =>
            {
                // Uses the same id as the segmentation component above, so locking follows that
                // component's bet segments. Unlocking on touch is enabled.
                c.ProgressiveBarSegmentationId = ProgressiveFeatureId;
                c.LockerSettings = new ProgressiveLockerSettings();
                c.IsProgressiveUnlockOnTouch = true;
            });

            Configure<MultiEngineIconModelComponent>(c =>
            {
                // Wraps a default icon model factory in a mapping factory that applies
                // PinataConstants.IconMapping and SoundMapping.
                c.SetIconModelFactory(new MappedIconModelFactory(
                    new DefaultIconModelFactory(33),
                    PinataConstants.IconMapping,
                    PinataConstants.SoundMapping));
            });

            Configure<BonusGameSlotStartDetectorComponent>(c =>
            {
                // Passes a single bonus game type string to the slot start detector.
                c.SetBonusGameTypes(new[] { "Smasholoco" });
            });

            Configure<MeritsComponent>(c =>
            {
                // The merits resource id is the same number as the game, 465.
                c.MeritsResourceId = 465;
            });

            Configure<PickerMinigameSetComponent>(c =>
            {
                // Adds one picker minigame set. It has its own view resource, data builder and
                // action source, and takes its prize from ScatterWinSource.ScatterFeaturePrize.
                c.AddMinigameSet(new DefaultPickerMinigameSet(
                    14,
                    new PinataMinigameViewHolder("slot/popups/scatter/miniGame/scene.object"),
                    new PinataMinigameDataBuilder(),
                    new PinataMinigameActionSource(),
                    ScatterWinSource.ScatterFeaturePrize,
                    true));
            });

            // Second configuration of this component. It sets a Pinata start builder with a
            // DefaultRangeFormatContainer and repeats the same retrigger builder as the earlier
            // call.
            Configure<StartFreeSpinsPopupComponent>(c =>
            {
                c.SetStartPopupBuilder(new PinataStartFreeSpinPopupBuilder("slot/popups/freespins/start.object", new DefaultRangeFormatContainer()));
                c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger.object"));
            });

            // Second configuration of this component. It sets only a Pinata win builder with its
            // own range formatter; the lose builder stays as set at the start of Configure.
            Configure<EndFreespinsPopupComponent>(c =>
            {
                c.SetWinEndPopupBuilder(new PinataEndFreeSpinPopupBuilder("slot/popups/freespins/win.object", new DefaultRangeFormatContainer()));
            });
        }
    }
}
