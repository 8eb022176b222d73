/*
 * Builds the component set for game 424 on top of the multi-engine feature-manager base. Register
 * edits the inherited component list by replacing, inserting, appending and removing components,
 * and Configure sets up the registered components with this game's constants and feature sets.
 * Several components get aliases, so lookups by an interface or base type reach this game's
 * implementations. The progressive locker and the total-bet segmentation are appended together and
 * configured with the same feature id, so they work on one progressive feature.
 */
using System;
using System.Linq;
using BRITEVEX.Machines.Games.Game424.Slot;
using BRITEVEX.Machines.Games.Game424.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game424.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game424.Slot.EventHandler;
using BRITEVEX.Machines.Games.Game424.Slot.FlyIcons;
using BRITEVEX.Machines.Games.Game424.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game424.Slot.Map;
using BRITEVEX.Machines.Games.Game424.Slot.Medals;
using BRITEVEX.Machines.Games.Game424.Slot.MultiEngine;
using BRITEVEX.Machines.Games.Game424.Slot.Progressive.Ship;
using BRITEVEX.Machines.Games.Game424.Slot.WildReel;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Components.Tooltips;
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Resource;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter;

namespace BRITEVEX.Machines.Games.Game424
{
    internal class SlotComponents424 : MultiDefaultSlotWithFeatureManagerComponents
    {
        public SlotComponents424(ComponentFactory controllerContext, SlotContext slotContext) :
            base(controllerContext, slotContext) { }

        /// <summary>
        /// base.Register runs first, so the replacements and removals below act on the component
        /// list it has already built.
        /// </summary>
        protected override void Register() {
            base.Register();

            #region Bottom panel

            Replace<DefaultBottomPanelComponent, RubyTreasureBottomPanelComponent>();
            Replace<DefaultPayTableComponent, DynamicPayTableComponent>();

            #endregion

            #region Multi engine region

            Replace<MultiEngineReelConfigComponent, RubyTreasureReelConfigComponent>(true);
            Replace<MultiEngineIconEnumeratorComponent, MultiEngineFakeReelsIconEnumeratorComponent>();
            // Replaces the icon enumerator with one that takes its symbols from the fake-reels
            // config set in Configure, and exposes it under IMultiEngineIconEnumerator so callers
            // of that interface get the new enumerator.
            SetAliases<MultiEngineFakeReelsIconEnumeratorComponent>(typeof(IMultiEngineIconEnumerator));

            Replace<MultiEngineGameStateMachineWithFeatureManagerComponent,
                RubyTreasureGameStateMachineComponent>();

            #endregion

            #region Free spins popups

            InsertInsteadOf<DefaultStartFreespinPopupComponent, RubyTreasureStartFreeSpinsPopupComponent>();
            // The game popup is also aliased as StartFreeSpinsPopupComponent, so code that asks
            // for that base type gets this popup.
            SetAliases<RubyTreasureStartFreeSpinsPopupComponent>(typeof(StartFreeSpinsPopupComponent));
            Replace<EndFreespinPopupComponent, EndFreespinsPopupComponent>();

            #endregion

            #region FreeSpins

            Replace<FreeSpinsIndicatorComponent, MultiEngineFreeSpinsIndicatorComponent>();
            Replace<FreeSpinsBackgroundComponent, FixedFreeSpinsBackgroundComponent>();
            // The game-fields switcher is appended, so free spins can change which engine's field
            // is shown; the free-spin mode id drives the choice, as the activity detector in
            // Configure shows.
            Append<MultiEngineFreeSpinGameFieldsSwitcherComponent>();

            Replace<DataDrivenFreeSpinsAnimationComponent, RubyTreasureFreeSpinsAnimationComponent>();

            #endregion

            #region Animations

            Replace<DataDrivenRegularSpinAnimationComponent, RubyTreasureRegularSpinAnimationComponent>();

            // The anticipation component is added here, and its feature set with presenters is
            // built in Configure and passed to the feature builder.
            Append<AnticipationComponent>();
            Replace<ReelsActionSourceComponent, NoBlinkReelsActionSourceComponent>();
            Replace<DataDrivenBonusAnimationComponent, RubyTreasureBonusAnimationComponent>();
            Replace<DataDrivenScatterAnimationComponent, RubyTreasureScatterAnimationComponent>();

            #endregion

            #region Map

            Append<RubyTreasureMapComponent>();

            #endregion

            #region Progressive

            // The locker is registered as IProgressiveLock and the segmentation as
            // ITotalBetSegmentation. Both are configured below with PROGRESSIVE_FEATURE_424.
            AppendAs<SegmentationTotalBetProgressiveLockerComponent, IProgressiveLock>();
            AppendAs<SegmentationTotalBetComponent, ITotalBetSegmentation>();

            Replace<StubBetRangeComponent, BetRangeComponent>(true);
            // BetModeSwitcherComponent is removed while the real BetRangeComponent takes the place
            // of the stub.
            Remove<BetModeSwitcherComponent>();

            #endregion

            #region Medals

            Append<RubyTreasureMedalsComponent>();

            #endregion

            #region Merits

            Append<MeritsComponent>();

            #endregion

            #region WelcomeScreen

            Append<WelcomeSoundComponent>();

            #endregion

            #region Background sound

            Append<OnlyFreeSpinsBackgroundSoundWithStatesComponent>();
            Append<AutoSpinsBackgroundSoundWithStatesComponent>();

            #endregion

            #region PostponedEmotionSounds

            Replace<EmotionsGameComponent, PostponedCustomEmotionSoundsComponent>();

            #endregion
        }

        protected override void Configure() {
            base.Configure();

            // Anticipation rules and their reel geometry come from the game constants. The
            // presenters set just below decide how a triggered anticipation is shown, with a reel
            // twink and stop-order sounds.
            var anticipatorFeature =
                new AnticipationFeatureSet(RubyTreasureConstants.AnticipationConfigs,
                    RubyTreasureConstants.AnticipationGeometryList);

            anticipatorFeature.SetAnticipatorPresenters(
                new TwinkOnStopAnticipatorReelPresenter("twink_reel_{2}_iconid_{3}"),
                new StoppedOrderReelSoundOnStopAnticipatorPresenter(new[] {0}, true));

            // Feature sets are handed to the multi-engine builder as one array. The win-line
            // feature set gets one win-lines mapping per ReelMapping entry, in the same order, so
            // each engine keeps its own line layout.
            Configure<MultiEngineFeatureBuilderComponent>(c => c
                .WithFeatureSets(new FeatureSetBaseCore[] {
                    new RubyTreasureProgressiveFeatureSet(),
                    new MultiEngineWinLineCombinationFeatureSet(RubyTreasureConstants.ReelMapping
                            .Select(r => r.WinLinesMapping).ToArray(),
                        new AdditionalGeneralWinIconsProvider(new[] {2}, Array.Empty<int>(), null), new[] {2}, 5),
                    new RubyTreasureWildReelFeatureSet(),
                    anticipatorFeature,
                    new RubyTreasureFlyIconsFeatureSet()
                })
            );

            Configure<DefaultMultiEngineReelEngineComponent>(c => {
                // The converter takes the last decimal digit of the free-spin mode id as the field
                // mode, like RubyTreasureUtils.GetGameFieldsMode. For example, id 23 gives mode 3,
                // while the wild-reels part would be 23 / 10 = 2. An id of -1 gives -1, because C#
                // % keeps the sign of the dividend.
                c.SetActivityDetector(new ActivityDetectorByFreeSpinModeId(
                    RubyTreasureConstants.FreeSpinModeIdMapping) {
                    FreeSpinModeConverter = spinResponse => spinResponse.FreeSpinModeId % 10
                });
            });

            // The reel engine is reached through IMultiEngineSwitcher and
            // MultiEngineReelEngineComponent as well as through its own type.
            SetAliases<DefaultMultiEngineReelEngineComponent>(
                typeof(IMultiEngineSwitcher),
                typeof(MultiEngineReelEngineComponent));

            // Engines 0 to 4 each get their own GroupIconComparerFactory. Each one receives a new
            // array from ToArray over the same comparer infos, so no two factories share an array
            // instance.
            Configure<MultiEngineIconRenderObjectComponent>(c => {
                c.SetIconComparerFactory(0,
                    new GroupIconComparerFactory(RubyTreasureConstants.IconComparerInfos.ToArray()));

                c.SetIconComparerFactory(1,
                    new GroupIconComparerFactory(RubyTreasureConstants.IconComparerInfos.ToArray()));

                c.SetIconComparerFactory(2,
                    new GroupIconComparerFactory(RubyTreasureConstants.IconComparerInfos.ToArray()));

                c.SetIconComparerFactory(3,
                    new GroupIconComparerFactory(RubyTreasureConstants.IconComparerInfos.ToArray()));

                c.SetIconComparerFactory(4,
                    new GroupIconComparerFactory(RubyTreasureConstants.IconComparerInfos.ToArray()));
            });

            // A win ends free spins with the button popup, and a loss ends them with the no-button
            // popup. Amounts on these popups are formatted with the simple range format preset.
            Configure<EndFreespinsPopupComponent>(c => {
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.SetLoseEndPopupBuilder(
                    new LooseFreeSpinNoButtonPopupBuilder("slot/popups/freespins/lose.object"));
                c.Formatter =
                    new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
            });

            // Bonus free-spin changes are built by the game's DTO factory, and a bonus that is
            // restored does not show a popup.
            Configure<BonusComponent>(c => {
                c.SetModifyFreespinsDtoFactory(new RubyTreasureModifyFreeSpinsDtoFactory());
                c.SetBonusRestoreWithPopup(false);
            });

            // The medals tooltip shows on the activated-jackpot trigger and hides on SPIN_EVENT.
            // It is set to close with TooltipCloseBehaviourType.ByUpdate and has a duration value
            // of 4000.
            this.ConfigureMerge<TooltipManagerComponent>(c => {
                c.AddTooltips(
                    new Tooltip(
                        "medals",
                        new InternalTooltipContent("medals_tooltip"),
                        new TooltipConfiguration(4000, TooltipCloseBehaviourType.ByUpdate)
                    ));

                c.TriggersConfiguration.ShowOnTrigger("TooltipShowActivetedJackpotEvent",
                    "medals");
                c.TriggersConfiguration.HideOnTrigger("SPIN_EVENT", "medals");
            });

            // The merits resource id is set to 424, the same number as this game.
            Configure<MeritsComponent>(c => { c.MeritsResourceId = 424; });

            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c => {
                c.Configs = RubyTreasureConstants.FakeReelsConfig;
            });

            // The locker reads the PROGRESSIVE_FEATURE_424 bar segmentation. Its feature holder is
            // "lock_holder", and the progressive is set to unlock on touch.
            Configure<SegmentationTotalBetProgressiveLockerComponent>(c => {
                c.ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_424";
                c.LockerSettings = new ProgressiveLockerSettings {
                    FeatureHolderId = "lock_holder"
                };
                c.IsProgressiveUnlockOnTouch = true;
            });

            Configure<SegmentationTotalBetComponent>(c => {
                c.SetFeaturesIds("PROGRESSIVE_FEATURE_424");
                // Segmentation events for the progressive feature are set not to be sent at once.
                c.ShouldSendEventImmediately = false;
            });
        }
    }
}
