/*
 * Assembles the component set for a multi-engine slot game by overriding two hooks of its base
 * component class. Register edits the base list of component types: it swaps default components
 * for game-specific ones, appends progressive, map, merit, anticipation and sound components,
 * removes a few, and binds some types to interfaces or aliases. Configure then hands settings to
 * components through Configure<T> callbacks, including five reel engine configs, the feature sets,
 * icon comparers and popup builders. Several callbacks name replacement types, so they rely on the
 * matching Replace or InsertInsteadOf calls in Register.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.Composite.Contracts;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ProgressiveMeter;
using BRITEVEX.Machines.Slots.Games.Common.Features.FsCompetition;
using BRITEVEX.Machines.Slots.Games.Common.Features.JoiningExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.Maps;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.Popups.Rules;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.Games.Game438.Slot;
using BRITEVEX.Machines.Games.Game438.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game438.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game438.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game438.Slot.MultiEngine;
using BRITEVEX.Machines.Games.Game438.Slot.ProgressiveFeature;
using BRITEVEX.Machines.Games.Game438.Slot.ReelsAction;
using BRITEVEX.Machines.Games.Game438.Slot.MapFeature;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.SlotEngine;


namespace BRITEVEX.Machines.Games.Game438
{
    /// <summary>
    /// Game-specific component list built on the multi-engine base that carries a feature manager;
    /// it only adds, removes and configures components and holds no state of its own.
    /// </summary>
    internal class SlotComponents438 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Passes both arguments straight to the base; slotContext may be left out and then arrives
        /// as null.
        /// </summary>
        public SlotComponents438(ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            // Runs first because the Replace and Remove calls below name types such as
            // DefaultBottomPanelComponent that this method never adds, so they must already be in
            // the base list.
            base.Register();
            // The replacement bottom panel is configured right after the swap; its presenter
            // factory is set here instead of in Configure.
            Replace(typeof(DefaultBottomPanelComponent), typeof(UnfortunateMonstersFaceliftBottomPanelComponent));
            Configure<UnfortunateMonstersFaceliftBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new UnfortunateMonstersBottomPanelPresenterFactory();
            });

            // The replacement state machine is configured twice in Configure, once for the
            // multisession check and once for its icon replacer.
            Replace(typeof(MultiEngineGameStateMachineWithFeatureManagerComponent), typeof(UnfortunateMonstersMultiEngineDataDrivenGameStateMachineComponent));

            // Aliasing lets components that ask for IMultiEngineIconEnumerator get the enumerator
            // component.
            SetAliases(typeof(MultiEngineIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));


            // Each of the three data-driven animation components (regular spin, free spins, bonus)
            // gets its own game-specific subclass.
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(UnfortunateMonstersRegularSpinAnimationComponent));
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(UnfortunateMonstersFreeSpinsAnimationComponent));
            Replace(typeof(DataDrivenBonusAnimationComponent), typeof(UnfortunateMonstersBonusAnimationComponent));

            // Registered under ITotalBetSegmentation; Configure gives it the same feature id that
            // the progressive locker uses.
            AppendAs(typeof(SegmentationTotalBetComponent), typeof(ITotalBetSegmentation));
            // Unlike the other Replace calls, this one passes a third argument of true.
            Replace(typeof(StubBetRangeComponent), typeof(BetRangeComponent), true);
            AppendAs(typeof(ConstantsFeatureBetComponent), typeof(IFeatureBet));

            // The progressive meter disable component and the lock components below join the list
            // after the bet and segmentation pieces.
            Append(typeof(ProgressiveMeterDisableComponent));

            AppendAs(typeof(SegmentationTotalBetProgressiveLockerComponent), typeof(IProgressiveLock));
            Append(typeof(ProgressiveLockBottomToolTipsComponent));
            // The map data provider is registered by interface ahead of MapsComponent, and
            // Configure later sets its map indexes.
            AppendAs(typeof(MapResourceDataProvider), typeof(IMapResourceDataProvider));
            Append(typeof(MapsComponent));
            Append(typeof(MeritsComponent));
            // No separate start popup is used; the end popup is put in place of the default one by
            // InsertInsteadOf.
            Remove(typeof(DefaultStartFreespinPopupComponent));
            InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(UnfortunateMonstersEndFreespinsPopupComponent));

            // The V3 background is later given the common free-spin state names in Configure.
            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(MultiEngineFreespinsBackgroundComponentV3));
            Append(typeof(MultiEngineFreeSpinGameFieldsSwitcherComponent));

            Append(typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent));
            Append(typeof(AutoSpinsBackgroundSoundWithStatesComponent));

            // Emotion sounds are swapped for the postponed variant, and the reels action builder
            // for the game's own.
            Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent));
            Replace(typeof(MultiEngineReelsActionDataBuilderComponent), typeof(UnfortunateMonstersMultiEngineReelsActionDataBuilderComponent));

            // Appends the anticipation component; the anticipation feature set it works with is
            // built in Configure.
            Append(typeof(AnticipationComponent));
            // The X-in-row popup goes in place of the N-in-row one and is then aliased, so lookups
            // by XInRowPopupComponent reach it.
            InsertInsteadOf(typeof(MultiEngineNInRowPopupComponent), typeof(MultiEngineXInRowPopupComponent));
            SetAliases(typeof(MultiEngineXInRowPopupComponent), typeof(XInRowPopupComponent));

            // Bet mode switching is dropped from this game.
            Remove(typeof(BetModeSwitcherComponent));
        }
        protected override void Configure()
        {
            // The base settings run first, so every callback below sets its values after them.
            base.Configure();

            // Activity detection is built from the spin mode list { 0 } together with the
            // free-spin game fields constant.
            Configure<DefaultMultiEngineReelEngineComponent>(c =>
            {
                c.SetActivityDetector(new ActivityDetectorBySpinMode(new[] { 0 }, UnfortunateMonstersConstants.FsGameFields));
            });
            // After this, requests for IMultiEngineSwitcher or MultiEngineReelEngineComponent
            // resolve to the default multi-engine reel engine.
            SetAliases(typeof(DefaultMultiEngineReelEngineComponent), typeof(IMultiEngineSwitcher), typeof(MultiEngineReelEngineComponent));

            // Passed as the second argument of engine configs 3 and 4, while engines 0 to 2 pass 0
            // there.
            var bonusGameEngineIndex = 3;

            // One SlotParams instance is shared by all five AddEngineConfig calls below, so any
            // change here affects every engine.
            var engineParams = new SlotParams(
                3,
                5,
                size0SecondIndexes: new[] { 2 },
                size1SecondIndexes: new[] { 1 },
                longIcons: null,
                symbols: new List<global::ReelsEngine.Symbol>()
                {
                    new global::ReelsEngine.Symbol(59, 2, 1), 
                    new global::ReelsEngine.Symbol(60, 3, 1)
                }
                );

            // Built ahead of the feature builder so its presenter can be attached before it is
            // passed in as the last feature set.
            var scatterAnticipatorFeatureSet = new AnticipationFeatureSet
                (
                    UnfortunateMonstersConstants.AnticipationConfigs,
                    UnfortunateMonstersConstants.AnticipationGeometryList
                );

            // The only presenter plays reel-stop sounds in stop order, with { 0 } and true as its
            // settings.
            scatterAnticipatorFeatureSet.SetAnticipatorPresenters(new IAnticipatorPresenter[]
            {
                new StoppedOrderReelSoundOnStopAnticipatorPresenter(new[] { 0 },true),
            });


            // Six feature sets are registered; the win-line set takes ExpandingWilds both for its
            // icon provider and for TallIcons, and the joining expanding wild set uses the same
            // ExpandingWilds and GameFieldsStartPositions.
            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                c.WithFeatureSets(
                    new MultiEngineWinLineCombinationFeatureSet
                        (UnfortunateMonstersConstants.WinLinesMapping, new DefaultIconsProvider(UnfortunateMonstersConstants.ExpandingWilds), new[] { 1 }, 5, null, null, true, null)
                    {
                        TallIcons = UnfortunateMonstersConstants.ExpandingWilds
                    },
                    new FsCompetitionFeatureSet(UnfortunateMonstersConstants.FsGameFields, UnfortunateMonstersConstants.MonsterFsModeIds),
                    new UnfortunateMonstersProgressiveFeatureSet(),
                    new UnfortunateMonstersMapsFeatureSet(),
                    new JoiningExpandingWildFeatureSet(UnfortunateMonstersConstants.ExpandingWildFeatureConfig, UnfortunateMonstersConstants.ExpandingWilds, true, 10, UnfortunateMonstersConstants.GameFieldsStartPositions, false),
                    scatterAnticipatorFeatureSet
                    );
                // Feature analysis also runs when a "BonusGameEndedEvent" arrives, not only on the
                // builder's default triggers.
                c.WithAnalyzeOnEvents("BonusGameEndedEvent");
            });


            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // Engines 0 to 4 each take the entry of WinLinesMapping at their own index, so the
                // mapping needs at least five entries. For example, engine 3 is added as (3, 3, 0)
                // and engine 4 as (4, 3, 5).
                c.AddEngineConfig(0, 0, 0, engineParams, UnfortunateMonstersConstants.WinLinesMapping[0]);
                c.AddEngineConfig(1, 0, 0, engineParams, UnfortunateMonstersConstants.WinLinesMapping[1]);
                c.AddEngineConfig(2, 0, 5, engineParams, UnfortunateMonstersConstants.WinLinesMapping[2]);
                c.AddEngineConfig(3, bonusGameEngineIndex, 0, engineParams, UnfortunateMonstersConstants.WinLinesMapping[3]);
                c.AddEngineConfig(4, bonusGameEngineIndex, 5, engineParams, UnfortunateMonstersConstants.WinLinesMapping[4]);
            });

            Configure<UnfortunateMonstersMultiEngineDataDrivenGameStateMachineComponent>(c =>
            {
                // Turns on the multisession check in the replacement state machine.
                c.NeedCheckMultisession = true;
            });

            Configure<MultiEngineFreespinsBackgroundComponentV3>(c => c.SetStates(CommonConstants.FreespinsElementsStateNames));

            Configure<MultiEngineXInRowPopupComponent>(c =>
            {
                // The X-in-row popup is suppressed both after big wins and during free spins.
                c.ShowOnBigWins = false;
                c.ShowDuringFreeSpins = false;
            });

            Configure<SegmentationTotalBetComponent>(c =>
            {
                // This feature id string must match ProgressiveBarSegmentationId on the locker
                // below, or the two components refer to different features.
                c.SetFeaturesIds("PROGRESSIVE_FEATURE_438");
                // The segmentation event is not sent at once.
                c.ShouldSendEventImmediately = false;
            });

            Configure<SegmentationTotalBetProgressiveLockerComponent>(c =>
            {
                // Same id as the segmentation component above; the lock uses the holder id
                // "lock_holder".
                c.ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_438";
                c.LockerSettings = new ProgressiveLockerSettings
                {
                    FeatureHolderId = "lock_holder"
                };
                // The progressive unlocks on touch.
                c.IsProgressiveUnlockOnTouch = true;
            });

            Configure<ProgressiveLockBottomToolTipsComponent>(c =>
            {
                // Only the decrease tooltip id is set.
                c.ToolTipsSettings = new ProgressiveLockToolTipsSettings
                {
                    DecreaseToolTipId = "tooltip_dicrease"
                };
            });

            Configure<MapResourceDataProvider>(c =>
            {
                // Progressive index 0 is the one used for coin collection on the maps.
                c.AllMapIndexes = UnfortunateMonstersConstants.MapsIndexes;
                c.CoinsCollectionProgressiveIndex = 0;
            });

            Configure<MapsComponent>(c =>
            {
                // Map tips are off, and the listed touch objects are excluded from the map's touch
                // handling.
                c.IsMapWithTips = false;
                c.IdsOfExcludedTouchObjects = new[]
                {
                    "touch_dracula",
                    "touch_werewolf",
                    "touch_frankie",
                    "touch_bride",
                    "rules_info"
                };
            });

            // The merits resource id is 438, the same number as in the class name.
            Configure<MeritsComponent>(c => c.MeritsResourceId = 438);

            Configure<BonusComponent>(c =>
            {
                // A restored bonus comes back without a popup, and the bonus flag is reset on
                // exit; free-spin DTO changes come from the game's own factory.
                c.SetBonusRestoreWithPopup(false);
                c.SetModifyFreespinsDtoFactory(new UnfortunateMonstersModifyFsDtoFactory());

                c.SetResetIsBonusOnExit(true);
            });

            Configure<UnfortunateMonstersEndFreespinsPopupComponent>(c =>
            {
                // The win popup builder wraps the generic end popup builder, while losing uses a
                // builder with no button; each loads its own object path.
                c.SetWinEndPopupBuilder(new UnfortunateMonstersEndFreeSpinPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object")));
                c.SetLoseEndPopupBuilder(new LooseFreeSpinNoButtonPopupBuilder("slot/popups/freespins/lose.object"));
                // Amounts in the end popup use the simple range format preset.
                c.Formatter = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
            });

            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                // Engines 0 to 4 each get a separate factory instance built from the same
                // IconComparerInfos, matching the five engine configs above.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(UnfortunateMonstersConstants.IconComparerInfos));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(UnfortunateMonstersConstants.IconComparerInfos));
                c.SetIconComparerFactory(2, new GroupIconComparerFactory(UnfortunateMonstersConstants.IconComparerInfos));
                c.SetIconComparerFactory(3, new GroupIconComparerFactory(UnfortunateMonstersConstants.IconComparerInfos));
                c.SetIconComparerFactory(4, new GroupIconComparerFactory(UnfortunateMonstersConstants.IconComparerInfos));
            });

            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                // The animated icon renderer gets the same per-engine comparer setup as the static
                // renderer.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(UnfortunateMonstersConstants.IconComparerInfos));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(UnfortunateMonstersConstants.IconComparerInfos));
                c.SetIconComparerFactory(2, new GroupIconComparerFactory(UnfortunateMonstersConstants.IconComparerInfos));
                c.SetIconComparerFactory(3, new GroupIconComparerFactory(UnfortunateMonstersConstants.IconComparerInfos));
                c.SetIconComparerFactory(4, new GroupIconComparerFactory(UnfortunateMonstersConstants.IconComparerInfos));
            });

            Configure<MultiEngineIconModelComponent>(c =>
            {
                // Icon models come from a symbol factory built with (33, 0, null) and are mapped
                // to sounds through IconSoundMapping.
                c.SetIconModelFactory(new MappedIconModelFactory(iconModelFactory: new SymbolIconModelFactory(33, 0, null), iconSoundMap: UnfortunateMonstersConstants.IconSoundMapping));
            });

            // A second callback on the same state machine sets only the icon replacer, using 2,
            // the expanding wild config, GameFields and false.
            Configure<UnfortunateMonstersMultiEngineDataDrivenGameStateMachineComponent>(c => c.IconReplacer = new JoiningExpandingWildIconReplacer(2, UnfortunateMonstersConstants.ExpandingWildFeatureConfig, UnfortunateMonstersConstants.GameFields, false));

            // ShowPopupComponent is appended inside Configure with its callback, tying
            // "ShowWelcomeGameManiaPopupEvent" to a rules popup built from the intro scene.
            Append<ShowPopupComponent>(c =>
            {
                c.AddShowPopupCommandBuilder("ShowWelcomeGameManiaPopupEvent", new RulesPopupCommandBuilder("slot/popups/GMintro/scene.object"));
            });
        }
    }
}
