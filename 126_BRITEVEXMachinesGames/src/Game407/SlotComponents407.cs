/*
 * Builds the component setup for a multi-engine slot game with five game fields. The constructor
 * sets two protected fields, Configure tunes options on individual components, and Register edits
 * the inherited component list by replacing defaults with game-specific types, removing one and
 * appending extras. Both overrides call the base version first, so they refine the inherited setup
 * rather than rebuild it. Several components tuned in Configure only exist because Register
 * replaces or appends them. GetWinLinesFeatureSet and ConfigureMerits are virtual hooks that
 * Configure calls, so a subclass can swap the win-lines feature set or the merits and medals setup
 * without copying Configure.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite.Contracts;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.Promotions.SorcererElementsPromo;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FsCompetition;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Games.Common.Medals;
using BRITEVEX.Machines.Slots.Games.Common.Popups.Rules;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Games.Game407.Slot;
using BRITEVEX.Machines.Games.Game407.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game407.Slot.BaguaProgress;
using BRITEVEX.Machines.Games.Game407.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game407.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game407.Slot.MultiEngine;
using BRITEVEX.Machines.Games.Game407.Slot.Transition;
using BRITEVEX.Machines.Games.Game407.Slot.WinLines;
using BRITEVEX.Machines.Games.Game407.Slot.GameMania;
namespace BRITEVEX.Machines.Games.Game407
{
    /// <summary>
    /// Holds no state beyond the two protected fields declared at the end, which the configuration
    /// delegates read.
    /// </summary>
    internal class SlotComponents407 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// The base constructor runs before these assignments, so a subclass constructor can
        /// override either value after this one.
        /// </summary>
        public SlotComponents407(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
        {
            // One id is shared by the progressive locker and the total-bet segmentation component,
            // so both refer to the same segmented feature.
            ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_407";
            // Copied into the locker's IsProgressiveUnlockOnTouch when its configuration delegate
            // runs.
            IsProgressUnlockOnTouch = false;
        }

        protected override void Configure()
        {
            // Base configuration runs first so the settings below win over any defaults it
            // applies.
            base.Configure();
            // Turns the N-in-row popup off both for big wins and during free spins.
            base.Configure<NInRowPopupComponent>(delegate (NInRowPopupComponent c)
            {
                c.ShowOnBigWins = false;
                c.ShowDuringFreeSpins = false;
            });
            // A single anticipation rule for field 0: it targets icon id 1 and allows up to 3 per
            // reel on each of 5 reels, so at most 5 × 3 = 15 such icons. IconsNumForWin is 6 and
            // IconsMinNumForAnticipation is 0.
            AnticipationFeatureSet anticipatorFeature = new AnticipationFeatureSet(new AnticipationBaseTypeConfig[]
            {
                new AnticipationBaseTypeConfig
                {
                    TargetIconIds = new List<int>
                    {
                        1
                    },
                    PossibleIconsAmountPerReels = new List<int>
                    {
                        3,
                        3,
                        3,
                        3,
                        3
                    },
                    Priority = 0,
                    GameFieldId = 0,
                    AnticipatorId = 0,
                    IconsNumForWin = 6,
                    IconsMinNumForAnticipation = 0
                }
            }, new List<GameFieldGeometryModel>
            {
                new GameFieldGeometryModel
                {
                    // Five geometry entries, indices 0 to 4, each with 5 reels; they match the
                    // five comparer indices set on the render components at the end of Configure.
                    GameFieldIndex = 0,
                    ReelsAmount = 5
                },
                new GameFieldGeometryModel
                {
                    GameFieldIndex = 1,
                    ReelsAmount = 5
                },
                new GameFieldGeometryModel
                {
                    GameFieldIndex = 2,
                    ReelsAmount = 5
                },
                new GameFieldGeometryModel
                {
                    GameFieldIndex = 3,
                    ReelsAmount = 5
                },
                new GameFieldGeometryModel
                {
                    GameFieldIndex = 4,
                    ReelsAmount = 5
                }
            });
            // The presenter gets a one-element int array whose only element is the default 0, plus
            // a true flag.
            anticipatorFeature.SetAnticipatorPresenters(new IAnticipatorPresenter[]
            {
                new StoppedOrderReelSoundOnBounceAnticipatorPresenter(new int[1], true)
            });
            // The anticipation set built above goes in as the last feature set, next to
            // transition, win lines, free-spins competition and progress sets; the win-lines set
            // comes from the virtual hook so subclasses can change it.
            base.Configure<MultiEngineFeatureBuilderComponent>(delegate (MultiEngineFeatureBuilderComponent c)
            {
                c.WithFeatureSets(new FeatureSetBaseCore[]
                {
                    new SorcererElementsTransitionFeatureSet(),
                    this.GetWinLinesFeatureSet(),
                    new FsCompetitionFeatureSet(SorcererElementsConstants.FreeSpinsGameFieldIds, null),
                    new SorcererElementsBaguaFeatureSet(),
                    anticipatorFeature
                });
                // Asks the builder to run analysis again when a bonus game ends, as well as on its
                // usual triggers.
                c.WithAnalyzeOnEvents(new string[]
                {
                    "BonusGameEndedEvent"
                });
            });
            // The delegate reads the protected fields through this when it runs, so it sees
            // whatever value they hold at that moment, including one set by a subclass
            // constructor.
            base.Configure<SegmentationTotalBetProgressiveLockerComponent>(delegate (SegmentationTotalBetProgressiveLockerComponent c)
            {
                c.ProgressiveBarSegmentationId = this.ProgressiveBarSegmentationId;
                // Points the locker at the feature holder with id "feature_holder".
                c.LockerSettings = new ProgressiveLockerSettings
                {
                    FeatureHolderId = "feature_holder"
                };
                c.IsProgressiveUnlockOnTouch = this.IsProgressUnlockOnTouch;
            });
            // Bonus state is restored without a popup, and free-spins DTOs come from the
            // competition factory, which pairs with the FsCompetitionFeatureSet above.
            base.Configure<BonusComponent>(delegate (BonusComponent c)
            {
                c.SetBonusRestoreWithPopup(false);
                c.SetModifyFreespinsDtoFactory(new FsCompetitionModifyFreeSpinsDtoFactory());
            });
            // This bottom panel component is only present because Register puts it in place of
            // DefaultBottomPanelComponent.
            base.Configure<SorcererElementsFaceliftBottomPanelComponent>(delegate (SorcererElementsFaceliftBottomPanelComponent c)
            {
                c.PresenterFactory = new SorcererElementsFaceliftBottomPanelPresenterFactory();
            });
            base.Configure<DefaultMultiEngineReelEngineComponent>(delegate (DefaultMultiEngineReelEngineComponent c)
            {
                // Reel activity is decided by the game-specific detector instead of the
                // component's own.
                c.SetActivityDetector(new SorcererElementsActiveDetector());
            });
            base.Configure<MultiEngineIconModelComponent>(delegate (MultiEngineIconModelComponent c)
            {
                // The mapped factory wraps a DefaultIconModelFactory built with 33, passes null
                // for its second argument, and applies the game's icon sound mapping.
                c.SetIconModelFactory(new MappedIconModelFactory(new DefaultIconModelFactory(33), null, SorcererElementsConstants.IconSoundMapping));
            });
            // Reports total-bet segmentation for the progressive feature id only, and holds its
            // event back instead of sending it at once; Register adds this component as
            // ITotalBetSegmentation.
            base.Configure<SegmentationTotalBetComponent>(delegate (SegmentationTotalBetComponent c)
            {
                c.SetFeaturesIds(new string[]
                {
                    this.ProgressiveBarSegmentationId
                });
                c.ShouldSendEventImmediately = false;
            });
            // Called after the components above are configured; subclasses can override it to
            // change or drop the merits and medals settings.
            this.ConfigureMerits();
            // Each of the five game fields, 0 to 4, gets its own comparer factory instance, all
            // built from the same comparer infos. A sixth field would need a call here, one in the
            // animated component below and a geometry entry above.
            base.Configure<MultiEngineIconRenderObjectComponent>(delegate (MultiEngineIconRenderObjectComponent c)
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(SorcererElementsConstants.IconComparerInfos));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(SorcererElementsConstants.IconComparerInfos));
                c.SetIconComparerFactory(2, new GroupIconComparerFactory(SorcererElementsConstants.IconComparerInfos));
                c.SetIconComparerFactory(3, new GroupIconComparerFactory(SorcererElementsConstants.IconComparerInfos));
                c.SetIconComparerFactory(4, new GroupIconComparerFactory(SorcererElementsConstants.IconComparerInfos));
            });
            // Mirrors the static icon setup so that static and animated icons on each field are
            // grouped by the same comparer infos.
            base.Configure<MultiEngineAnimIconRenderObjectComponent>(delegate (MultiEngineAnimIconRenderObjectComponent c)
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(SorcererElementsConstants.IconComparerInfos));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(SorcererElementsConstants.IconComparerInfos));
                c.SetIconComparerFactory(2, new GroupIconComparerFactory(SorcererElementsConstants.IconComparerInfos));
                c.SetIconComparerFactory(3, new GroupIconComparerFactory(SorcererElementsConstants.IconComparerInfos));
                c.SetIconComparerFactory(4, new GroupIconComparerFactory(SorcererElementsConstants.IconComparerInfos));
            });
        }

        /// <summary>
        /// Base registration runs first, so every Replace and Remove below acts on the inherited
        /// component list.
        /// </summary>
        protected override void Register()
        {
            base.Register();
            // Replace's third argument is false here and in most calls; it is true only for the
            // reel config and bet range replacements.
            base.Replace(typeof(DefaultBottomPanelComponent), typeof(SorcererElementsFaceliftBottomPanelComponent), false);
            // The pay table is tied to the same promotion repository type as the promotion
            // component appended further down.
            base.Replace(typeof(DefaultPayTableComponent), typeof(PromotionsPayTableComponent<SorcererElementsPromoRepository>), false);
            // Dropped outright with no substitute, so no default start-free-spins popup component
            // is registered.
            base.Remove(typeof(DefaultStartFreespinPopupComponent));
            base.Replace(typeof(EndFreespinPopupComponent), typeof(SorcererElementsEndFreeSpinsPopupComponent), false);
            base.Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(SorcererElementsMultiEngineFreeSpinsBackgroundComponent), false);
            base.Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(SorcererElementsFreeSpinsAnimationComponent), false);
            base.Replace(typeof(DataDrivenBonusAnimationComponent), typeof(SorcererElementsBonusAnimationComponent), false);
            base.Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(SorcererElementsRegularSpinAnimationComponent), false);
            base.Replace(typeof(MultiEngineGameStateMachineWithFeatureManagerComponent), typeof(SorcererElementsMultiEngineDataDrivenGameStateMachineComponent), false);
            base.Replace(typeof(ReelConfigComponent), typeof(SorcererElementsReelConfigComponent), true);
            // Makes the icon enumerator component also reachable under the
            // IMultiEngineIconEnumerator interface.
            base.SetAliases(typeof(MultiEngineIconEnumeratorComponent), new Type[]
            {
                        typeof(IMultiEngineIconEnumerator)
            });
            // Default emotion sounds give way to the postponed custom variant.
            base.Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent), false);
            base.Append(typeof(SorcererElementsOnlyFreeSpinsBackgroundSoundWithStatesComponent));
            base.Append(typeof(AutoSpinsBackgroundSoundWithStatesComponent));
            base.Append(typeof(WelcomeSoundComponent));
            // Registered under PromotionComponentBase so code that looks up the base type gets
            // this game's promotion component.
            base.AppendAs(typeof(PromotionComponent<SorcererElementsPromoRepository>), typeof(PromotionComponentBase));
            base.Append(typeof(SorcererElementsGameManiaButtonComponent));
            base.Append(typeof(AnticipationComponent));
            // Appended under its interface; it is the same component configured with the
            // progressive feature id in Configure.
            base.AppendAs(typeof(SegmentationTotalBetComponent), typeof(ITotalBetSegmentation));
            // The stub bet range is swapped for the full BetRangeComponent, a component the locker
            // and segmentation entries around it sit beside.
            base.Replace(typeof(StubBetRangeComponent), typeof(BetRangeComponent), true);
            // The locker configured in Configure is exposed as IProgressiveLock.
            base.AppendAs(typeof(SegmentationTotalBetProgressiveLockerComponent), typeof(IProgressiveLock));
            // Each event name opens a rules popup from its own scene path: one for the welcome
            // popup and one for the info popup.
            base.Append<ShowPopupComponent>(delegate (ShowPopupComponent c)
            {
                c.AddShowPopupCommandBuilder("ShowWelcomeGameManiaPopupEvent", new RulesPopupCommandBuilder("slot/popups/GMintro/scene.object"));
                c.AddShowPopupCommandBuilder("ShowInfoGameManiaPopupEvent", new RulesPopupCommandBuilder("slot/popups/paytable/scene_info_GM.object"));
            });

            // Merits, medals and the medals button are appended last; ConfigureMerits holds their
            // settings.
            base.Append(typeof(MeritsComponent));
            base.Append(typeof(MedalsComponent));
            base.Append(typeof(MedalsButtonComponent));
        }

        /// <summary>
        /// Overridable so a variant can supply a different win-lines feature set; Configure calls
        /// it while building the feature set list.
        /// </summary>
        protected virtual FeatureSetBaseCore GetWinLinesFeatureSet()
        {
            return new SorcererElementsWinLinesFeatureSet();
        }

        protected virtual void ConfigureMerits()
        {
            base.Configure<MeritsComponent>(delegate (MeritsComponent c)
            {
                // The merits resource id is 407, the same number as in the class name.
                c.MeritsResourceId = 407;
            });

            base.Configure<MedalsComponent>(delegate (MedalsComponent c)
            {
                // Animation and data builders share the same medal id list, with false passed to
                // both.
                c.SetAnimationBuilder(new MedalsAnimationBuilder(SorcererElementsConstants.MedalsIds, false));
                c.SetAdditionalAnimationBuilder(new MedalsAdditionalAnimationBuilder(2000));
                c.SetDataBuilder(new MedalsDataBulder(SorcererElementsConstants.MedalsIds, false, null));
            });

            base.Configure<MedalsButtonComponent>(delegate (MedalsButtonComponent c)
            {
                c.SetMedalsButtonRegistrarConfig(new MedalsButtonRegistrarConfig(false, false, true));
            });
        }

        /// <summary>
        /// Set in the constructor and read by the locker and segmentation delegates in Configure.
        /// </summary>
        protected string ProgressiveBarSegmentationId;

        /// <summary>
        /// Passed to the progressive locker in Configure; false in this class.
        /// </summary>
        protected bool IsProgressUnlockOnTouch;
    }
}
