/*
 * Builds the component set for game 434 on top of a multi-engine slot with a feature manager.
 * Register starts from the base registration and then swaps, inserts, aliases or appends
 * components, so each call acts on the list the earlier calls left. Configure starts from the base
 * configuration and then sets up the registered components with the game's constants, popups,
 * feature sets, progressive and medal settings. Several values must stay the same across calls:
 * clash feature id 1, the PROGRESSIVE_FEATURE_434 id string, and the fly-coin icon ids that the
 * helper also uses.
 */
using System;
using System.Linq;
using BRITEVEX.Machines.Games.Game434.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game434.Slot.ClashBattle;
using BRITEVEX.Machines.Games.Game434.Slot.FlyCoins;
using BRITEVEX.Machines.Games.Game434.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game434.Slot.MultiEngine;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Clash.ClashBattle;
using BRITEVEX.Machines.Slots.Games.Common.Features.Clash.Popup;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.BottomPanel.Content;
using BRITEVEX.Machines.Slots.Games.Common.Medals;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Games.Game434
{
    internal class SlotComponents434 : MultiDefaultSlotWithFeatureManagerComponents
    {
        #region Constructor

        /// <summary>
        /// slotContext defaults to null, and both arguments go straight to the base constructor;
        /// this class keeps no state of its own.
        /// </summary>
        public SlotComponents434(ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
        }

        #endregion

        protected override void Register()
        {
            // Every call below acts on the component list that the base registration produced, so
            // this call has to stay first.
            base.Register();

            // Bottom panel
            Replace(typeof(DefaultBottomPanelComponent), typeof(HeroOfOlympusBottomPanelComponent));

            // Payline
            Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent));

            // Popups
            // Component inserted in to list instead of XInRowPopupComponent
            InsertInsteadOf(typeof(MultiEngineNInRowPopupComponent), typeof(MultiEngineXInRowPopupComponent));
            // The inserted popup component also becomes reachable under the XInRowPopupComponent
            // type, while Configure later addresses it by its concrete type.
            SetAliases(typeof(MultiEngineXInRowPopupComponent), typeof(XInRowPopupComponent));

            // MultiEngine
            Replace(typeof(MultiEngineReelConfigComponent), typeof(HeroOfOlympusReelConfigComponent), appendAliases: true);
            // The alias is set on the base icon enumerator here, but that type is replaced by the
            // segmented fake-reels enumerator further down, and the replacement then gets the same
            // alias explicitly.
            SetAliases(typeof(MultiEngineIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));

            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(HeroOfOlympusFreespinsBackgroundComponent));
            Replace(typeof(MultiEngineLineModelComponent), typeof(MultiEngineNoWinLinesLineModelComponent), appendAliases: true);

            // Poupups
            InsertInsteadOf(
                typeof(DefaultStartFreespinPopupComponent),
                typeof(Slots.Games.Common.FreeSpinsPopups.StartFreeSpinsPopupComponent));
            InsertInsteadOf(
                typeof(EndFreespinPopupComponent),
                typeof(Slots.Games.Common.FreeSpinsPopups.EndFreespinsPopupComponent));

            Replace(typeof(FreeSpinsIndicatorComponent), typeof(HeroOfOlympusFreeSpinsIndicatorComponent));

            // Progressive feature
            AppendAs(
                typeof(SegmentationTotalBetProgressiveLockerComponent),
                typeof(Slots.Games.Common.ProgressiveStates.IProgressiveLock));

            // Both progressive components are appended under interface types, and Configure later
            // gives each of them the same PROGRESSIVE_FEATURE_434 id.
            AppendAs(typeof(SegmentationTotalBetComponent), typeof(ITotalBetSegmentation));

            Replace(
                typeof(StubBetRangeComponent),
                typeof(BetRangeComponent),
                appendAliases: true);

            // Fake reels
            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(SegmentedFakeReelsIconEnumeratorComponent));
            // The Replace just above is called without appendAliases, so the
            // IMultiEngineIconEnumerator alias is set again on the new type.
            SetAliases(typeof(SegmentedFakeReelsIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));

            // Animation
            Replace(
                typeof(DataDrivenFreeSpinsAnimationComponent),
                typeof(Slot.AnimationComponents.HeroOfOlympusFreeSpinsAnimationComponent));

            Replace(
                typeof(DataDrivenRegularSpinAnimationComponent),
                typeof(Slot.AnimationComponents.HeroOfOlympusRegularSpinAnimationComponent));

            Replace(
                typeof(DataDrivenScatterAnimationComponent),
                typeof(Slot.AnimationComponents.HeroOfOlympusScatterAnimationComponent));

            Replace(
                typeof(ReelsActionSourceComponent),
                typeof(NoAccelerationSoundReelsActionSourceComponent));

            // Anticipation
            Append(typeof(Slots.Games.Common.Anticipation.Component.AnticipationComponent));

            // Replace actions data builder for anticipation
            Replace(
                typeof(Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionDataBuilderComponent),
                typeof(MultiEngineAnticipatingReelsActionDataBuilderComponent));

            // Sounds
            Append(typeof(WelcomeSoundComponent));
            Append(typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent));
            Append(typeof(AutoSpinsBackgroundSoundWithStatesComponent));

            Replace(
                typeof(PostponedEmotionSoundsComponent),
                typeof(Slot.Sounds.HeroOfOlympusEmotionSoundsComponent));

            // Merits
            Append(typeof(MeritsComponent));

            // Medals
            Append(typeof(MedalsComponent));
            // The medals button is appended next to MedalsComponent and gets its own registrar
            // config at the end of Configure.
            Append(typeof(MedalsButtonComponent));
        }

        protected override void Configure()
        {
            // The settings below are applied after the base configuration, so where both touch the
            // same component, these values take effect last.
            base.Configure();

            // MultiEngine
            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                // Comparer slot 0 gets a group comparer built from the game's comparer infos; the
                // animated render component below gets the same setup, so static and animated
                // icons are grouped the same way.
                c.SetIconComparerFactory(
                    0,
                    new GroupIconComparerFactory(HeroOfOlympusConstants.IconComparerInfos));
            });

            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(
                    0,
                    new GroupIconComparerFactory(HeroOfOlympusConstants.IconComparerInfos));
            });

            // The X-in-row popup is not shown while free spins are running.
            Configure<MultiEngineXInRowPopupComponent>(c => { c.ShowDuringFreeSpins = false; });

            Configure<HeroOfOlympusBottomPanelComponent>(c => c.PresenterFactory = new HeroOfOlympusBottomPanelPresenterFactory(243));

            var anticipationFeatureSet = new AnticipationFeatureSet(
                HeroOfOlympusConstants.AnticipationConfigs,
                HeroOfOlympusConstants.AnticipationGeometryList);
            // Anticipator id 0 is the only one given the stopped-order reel sound presenter, and
            // anticipation is also played for wins.
            anticipationFeatureSet
                .SetAnticipatorPresenters(
                    new StoppedOrderReelSoundOnStopAnticipatorPresenter(anticipatorsIds: new int[] { 0 }, isPlayAnticipationForWin: true)
                );

            // Five feature sets go to the feature builder. The clash popup and the clash battle
            // context both use clash feature id 1, so changing one without the other would split
            // them. The win-line feature set gets one win-lines mapping per ReelMapping entry, in
            // the same order, plus an icons provider over the same fly-coin icon ids that the
            // helper uses to total coin wins.
            Configure<MultiEngineFeatureBuilderComponent>(
                c =>
                    c.WithFeatureSets(
                        anticipationFeatureSet,
                        new ClashPopupFeatureSet(clashFeatureId: 1, featureHolderId: "holder_feature"),
                        new HeroOfOlympusClashBattleFeatureSet(
                            new ClashFeatureContext(
                                1,
                                HeroOfOlympusConstants.MonstersIcons,
                                HeroOfOlympusConstants.ProgressiveIds,
                                HeroOfOlympusConstants.ResetProgressiveIdsForMultiplier,
                                HeroOfOlympusConstants.HeroIcons,
                                16),
                            new ClashFeatureAnimationContext(
                                global::Core.Utils.Array<int>.Empty,
                                HeroOfOlympusConstants.FieldSize.Width,
                                hasMutationAnimations: true,
                                hasSeparatedFreeSpins: false,
                                doWinAnimationCountPerSpin: 4,
                                doWinTicksCount: 6)
                            ),
                        new HeroOfOlympusFlyCoinsFeatureSet(),
                        new MultiEngineWinLineCombinationFeatureSet(
                            HeroOfOlympusConstants.ReelMapping.Select(r => r.WinLinesMapping).ToArray(),
                            new DefaultIconsProvider(HeroOfOlympusConstants.FlyCoinsIconIds))));

            // Free spins specific
            Configure<HeroOfOlympusFreespinsBackgroundComponent>(c => c.SetStates(HeroOfOlympusConstants.BgElementsStateNames));

            // Free Spins Popup
            var endFreeSpinPopupBuilder = new HeroOfOlympusEndFreeSpinPopupBuilder(
            new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"),
            new HeroOfOlympusEndClashPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/clashWin.object")));

            // One composite builder serves both the win and the lose end popup. It wraps the plain
            // free-spins win scene and a clash-specific builder that has its own scene.
            Configure<EndFreespinsPopupComponent>(c =>
            {
                c.SetWinEndPopupBuilder(endFreeSpinPopupBuilder);
                c.SetLoseEndPopupBuilder(endFreeSpinPopupBuilder);
                // Amounts on the end popup use the simple range formatter preset.
                c.Formatter = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
            });

            // The game-specific start builder wraps the default start popup builder with the start
            // scene path.
            Configure<StartFreeSpinsPopupComponent>(c =>
                c.SetStartPopupBuilder(
                    new HeroOfOlympusStartFreeSpinsPopupBuilder(
                        new StartFreeSpinPopupBuilder("slot/popups/freespins/start.object"))));

            // Progressive feature
            Configure<SegmentationTotalBetProgressiveLockerComponent>(c =>
                {
                    // The same id string is used again in SegmentationTotalBetComponent and in the
                    // fake-reels enumerator; all three must stay the same so they point at one
                    // progressive feature.
                    c.ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_434";
                    c.LockerSettings = new ProgressiveLockerSettings
                    {
                        LockProgressResourcePath = "slot/popups/LockProgress/scene.object",
                        FeatureHolderId = "lock_holder"
                    };
                    c.IsProgressiveUnlockOnTouch = true;
                });

            Configure<SegmentationTotalBetComponent>(c =>
            {
                c.SetFeaturesIds(new string[] { "PROGRESSIVE_FEATURE_434" });
                c.ShouldSendEventImmediately = false;
            });

            Configure<SegmentedFakeReelsIconEnumeratorComponent>(c =>
            {
                // The fake reels take their configs from the game constants and are tied to the
                // same progressive feature id as the locker.
                c.Configs = HeroOfOlympusConstants.FakeReelsConfig;
                c.FeaturesIds = new string[] { "PROGRESSIVE_FEATURE_434" };
            });

            // Resource id 434 is the same number used in the namespace and in the progressive
            // feature id.
            Configure<MeritsComponent>(c => { c.MeritsResourceId = 434; });

            Configure<MedalsComponent>(c =>
            {
                // The data builder and the animation builder both get MedalsIds, so both work over
                // the same set of medals.
                c.SetDataBuilder(new MedalsDataBulder(HeroOfOlympusConstants.MedalsIds));
                c.SetAnimationBuilder(new MedalsAnimationBuilder(HeroOfOlympusConstants.MedalsIds));
                c.SetAdditionalAnimationBuilder(
                    new MedalsAdditionalAnimationBuilder(2000));
            });

            Configure<MedalsButtonComponent>(
                c => c.SetMedalsButtonRegistrarConfig(new MedalsButtonRegistrarConfig(false, false, true)));
        }
    }
}
