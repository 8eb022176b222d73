/*
 * Builds the component setup for slot game 458 on top of the multi-engine feature-manager
 * defaults. Register first lets the base class fill the component list, then swaps, inserts,
 * appends, aliases and removes types in that list. Configure first runs the base configuration,
 * then attaches setup callbacks per component type, giving them resource paths, Civil3Constants
 * tables, feature sets, builders and payment settings. Each Configure<T> call targets a type that
 * Register adds or swaps in, or one the base is expected to provide. Some values recur across
 * callbacks, notably the PROGRESSIVE_FEATURE_458 string, so related settings live in several
 * places.
 */
#region Usings

using BRITEVEX.Machines.Games.Game458.Slot;
using BRITEVEX.Machines.Games.Game458.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game458.Slot.Casino;
using BRITEVEX.Machines.Games.Game458.Slot.FreeSpinsIndicator;
using BRITEVEX.Machines.Games.Game458.Slot.ProgressiveMeter;
using BRITEVEX.Machines.Games.Game458.Slot.StartGame;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BetPanel.NormalBetPanel;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Popups;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.BottomPanel;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.SideBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.DisplayDigitsState.OnDifferentState;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FreeSpinsBackgrounds;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MagicBox;
using BRITEVEX.Machines.Slots.Components.MagicBox.MagicBoxBonusGame;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.Base;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.BigWinPopup;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.ErrorPopup;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LowBalancePopup;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.SeparatedLeaveDialog;
using BRITEVEX.Machines.Slots.Components.ProgressMap;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Constants;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.AutoPopup.PopupPAOLStrip;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenIconComparer;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsDrawIdChangeFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsFeatureByLogicIconId;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;
using BRITEVEX.Machines.Slots.Games.Common.Features.FlyIcon;
using BRITEVEX.Machines.Slots.Games.Common.Features.MapProgressive;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldIconsComponents;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.RetriggerEventsSystem;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Utils;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Buttons;
using BRITEVEX.Machines.Slots.Components.SeparatedCollectButton.VisabilityLogic;
using BRITEVEX.Machines.Games.Common;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Machines.Slots.Infra;
using BRITEVEX.Machines.Games.Game458.Slot.Constants;
using BRITEVEX.Machines.Games.Game458.Slot.Civil3;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.AnticipationPopup.Factory;
using BackgroundSoundComponent = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundComponent; // the machine configures it with a resource path and sound configuration

#endregion

namespace BRITEVEX.Machines.Games.Game458
{
    /// <summary>
    /// Game-specific component set; it holds no state of its own and only overrides the two hooks
    /// that shape and set up the inherited component list.
    /// </summary>
    internal class SlotComponents458 : MultiDefaultSlotWithFeatureManagerComponents
    {
        #region Ctros

        /// <summary>
        /// Both arguments go unchanged to the base; slotContext may be left out, in which case null
        /// is passed on.
        /// </summary>
        public SlotComponents458(ComponentFactory controllerContext, SlotContext slotContext = null) : 
            base(controllerContext, slotContext)
        {
        }

        #endregion

        #region Base override

        /// <summary>
        /// Each step edits the list left by base.Register, so the order matters: a type must
        /// already be present before it can be replaced, aliased or removed.
        /// </summary>
        protected override void Register()
        {
            // Must run first, because most calls below replace or remove types that only exist
            // once the base registration has run.
            base.Register();

            // The third argument is appendAliases, as the named argument further down shows; false
            // here means the V3 background is not given extra aliases by this call.
            Replace(
                typeof(MultiEngineFreeSpinsBackgroundComponent),
                typeof(MultiEngineFreespinsBackgroundComponentV3),
                false
            );

            // The bridge is appended and then aliased at once, so it is registered under both
            // AnimationBuilder contracts as well as its own type.
            Append(typeof(ReelEngineBridgeComponent));
            SetAliases(
                typeof(ReelEngineBridgeComponent),
                typeof(global::BRITEVEX.AnimationBuilder.Contracts.IPositionOnReelsProvider),
                typeof(global::BRITEVEX.AnimationBuilder.Contracts.IReelEngine)
            );

            // Swapped in without aliases; the next call adds only the one reel-state alias it
            // needs.
            Replace(
                typeof(DefaultBottomPanelComponent),
                typeof(FaceliftAverageBetDuringFsBottomPanelComponent),
                false
            );

            // Registers the new bottom panel as the IReelStateProvider, in addition to its own
            // type.
            SetAliases(
                typeof(FaceliftAverageBetDuringFsBottomPanelComponent),
                typeof(Machines.Slots.Components.BottomPanelBlocks.Interfaces.IReelStateProvider)
            );

            // Welcome and background sounds are plain appends; the background sound gets its path
            // and settings later in Configure.
            Append(typeof(WelcomeSoundComponent));
            Append(typeof(BackgroundSoundComponent));

            // The dynamic pay table takes the default one's place, with no aliases appended.
            Replace(
                typeof(DefaultPayTableComponent),
                typeof(DynamicPayTableComponent),
                false
            );


            // Uses InsertInsteadOf rather than Replace; StartFreeSpinsPopupComponent gets its
            // popup builder later in Configure.
            InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(StartFreeSpinsPopupComponent));


            // The end-of-free-spins popup is replaced here and gets its win and lose builders and
            // win calculator in Configure.
            Replace(
                typeof(EndFreespinPopupComponent),
                typeof(EndFreespinsPopupComponent),
                false
            );

            // Game-specific indicator in place of the shared one, without extra aliases.
            Replace(
                typeof(FreeSpinsIndicatorComponent),
                typeof(Civil3FreeSpinsIndicatorComponent),
                false
            );

            // Unlike most replacements here, appendAliases is true for the composite total bet.
            Replace(
                typeof(StubCompositeTotalBetComponent),
                typeof(CompositeTotalBetComponent),
                appendAliases: true
            );

            // Registered under the IFeatureBet contract rather than only its own type.
            AppendAs(typeof(ConstantsFeatureBetComponent), typeof(Machines.Slots.Games.Common.FeatureBet.Contracts.IFeatureBet));

            // The three data-driven animation components (free spins, regular spin, scatter) are
            // each swapped for their Civil3 counterpart with no aliases.
            Replace(
                typeof(DataDrivenFreeSpinsAnimationComponent),
                typeof(Civil3FreeSpinsAnimationComponent),
                false
            );

            Replace(
                typeof(DataDrivenRegularSpinAnimationComponent),
                typeof(Civil3RegularSpinAnimationComponent),
                false
            );

            Replace(
                typeof(DataDrivenScatterAnimationComponent),
                typeof(Civil3ScatterAnimationComponent),
                false
            );

            // The anticipation component is appended here; the anticipation rules themselves come
            // from the feature set built in Configure.
            Append(typeof(AnticipationComponent));

            Append(typeof(MultiEngineIconVisibilityHandlerComponent));


            // After the insert, the X-in-row popup is also aliased as XInRowPopupComponent;
            // Configure later stops it showing during free spins.
            InsertInsteadOf(typeof(MultiEngineNInRowPopupComponent), typeof(MultiEngineXInRowPopupComponent));
            SetAliases(
                typeof(MultiEngineXInRowPopupComponent),
                typeof(XInRowPopupComponent)
            );

            // Exposed as ITotalBetSegmentation; its feature id and event timing are set in
            // Configure.
            AppendAs(typeof(SegmentationTotalBetComponent), typeof(ITotalBetSegmentation));

            // The third argument is true here, so aliases are appended for the real bet-range
            // component.
            Replace(typeof(StubBetRangeComponent), typeof(Machines.Slots.Games.Common.BetRanges.BetRangeComponent),
                true);

            // Postponed emotion sounds take the place of the emotions component, without aliases.
            Replace(
                typeof(EmotionsGameComponent),
                typeof(PostponedCustomEmotionSoundsComponent),
                false
            );

            // Appended as a plain component with no alias.
            Append(typeof(IconReplacementMultiEngineComponent));

            // The map-opening, progressive-bar and fly-icon features are all registered under
            // IFeature; the bar and fly icon get their config DTOs in Configure.
            AppendAs(typeof(OpenProgressMapFeature), typeof(IFeature));
            AppendAs(typeof(ProgressiveBarFeatureComponent), typeof(IFeature));
            AppendAs(typeof(FlyIconFeatureComponent), typeof(IFeature));

            // Gets its progress-reset event builder in Configure.
            Append(typeof(RetriggerEventComponent));

            // Progress map and merits are appended here and configured later: the map does not
            // open on init and merits use resource id 458.
            Append(typeof (ProgressMapComponent));
            Append(typeof (MeritsComponent));

            // The bonus game reward, detector and storage are each registered under their own
            // contract, and the manager that follows is added as another IFeature.
            AppendAs(typeof (BonusGameCoinsRewardComponent), typeof (IBonusGameReward));
            AppendAs(typeof (BonusGamePostponedDetectorComponent), typeof (IBonusGameDetector));
            AppendAs(typeof (BonusGameStorageComponent), typeof (IBonusGameStorage));

            AppendAs(typeof(BonusGameManagerComponent), typeof (IFeature));

            // Registered as IFeature like the other features above.
            AppendAs(typeof(WaitCloseMapComponent), typeof (IFeature));

            // Done last, so it removes the switcher the base registration is expected to add; with
            // nothing before it in this method re-adding the type, it stays gone.
            Remove(typeof (BetModeSwitcherComponent));

        }

        /// <summary>
        /// Every Configure&lt;T&gt; here registers a callback for one component type; nothing is
        /// built here except the anticipation feature set, which is created once and handed to the
        /// feature builder callback.
        /// </summary>
        protected override void Configure()
        {
            // Base settings are applied first, so the game-specific callbacks below are added
            // after them.
            base.Configure();

            Configure<FaceliftAverageBetDuringFsBottomPanelComponent>(c =>
            {
                // Free-spin mode id 1 is passed together with a Civil3 presenter factory for the
                // bottom panel swapped in during Register.
                c.SetFreeSpinModeIds(1);
                c.PresenterFactory = new Civil3BottomPanelPresenterFactory();
            });

            Configure<MultiEngineFreespinsBackgroundComponentV3>(c =>
            {
                // States come from the shared CommonConstants.FreespinsElementsStateNames table,
                // not from a game-specific list.
                c.SetStates(CommonConstants.FreespinsElementsStateNames);
            });


            // The progress map is told not to open itself on init.
            Configure<ProgressMapComponent>(c => { c.WithOpenMapOnInit(false); });
            Configure<MeritsComponent>(c =>
            {
                // The value matches the 458 used in the class name and namespace.
                c.MeritsResourceId = 458;
            });

            // The mapped factory wraps a default factory built with 33 and receives a null second
            // argument plus pairs of numbers; keys 2, 4, 5, 6 and 7 are paired with 3, and keys 9,
            // 10 and 11 with 8.
            Configure<MultiEngineIconModelComponent>(c =>
                c.SetIconModelFactory(new MappedIconModelFactory(new DefaultIconModelFactory(33),
                    null, new KeyValuePair<int, int>(2, 3),
                    new KeyValuePair<int, int>(4, 3), new KeyValuePair<int, int>(5, 3),
                    new KeyValuePair<int, int>(6, 3), new KeyValuePair<int, int>(7, 3),
                    new KeyValuePair<int, int>(9, 8), new KeyValuePair<int, int>(10, 8),
                    new KeyValuePair<int, int>(11, 8)))
            );

            // The Civil3 builder wraps a generic start-popup builder that points at the start
            // popup scene.
            Configure<StartFreeSpinsPopupComponent>(c =>
                c.SetStartPopupBuilder(new Civil3StartFreeSpinsPopupBuilder(
                    new StartFreeSpinPopupBuilder("slot/popups/freespins/start.object")))
            );

            Configure<EndFreespinsPopupComponent>(c =>
            {
                // Both builders receive the same resource path.
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                // Assigned as a method group, so the calculation runs only when the component
                // calls it, not here.
                c.WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateWithInitialAmountAndFloor;
            });

            // Two anticipation configs on one geometry; the five-entry PossibleIconsAmountPerReels
            // lists match the ReelsAmount of 5 declared for game field 0.
            var anticipatorFeature = new AnticipationFeatureSet(
                new[]
                {
                    new AnticipationBaseTypeConfig
                    {
                        // Scatter rule: copies the scatter id list, allows one per reel, needs 3
                        // for a win and starts anticipation from 1; the sticky wild rule below
                        // allows 3 per reel and needs just 1.
                        TargetIconIds = new List<int>(Civil3Constants.ScatterIconIds),
                        PossibleIconsAmountPerReels = new List<int> {1, 1, 1, 1, 1},
                        GameFieldId = int.MinValue,
                        IconsNumForWin = 3,
                        IconsMinNumForAnticipation = 1,
                        AnticipatorId = 1,
                        Priority = 1
                    },
                    new AnticipationBaseTypeConfig
                    {
                        TargetIconIds = new List<int> {Civil3Constants.StickyWildIconIds},
                        PossibleIconsAmountPerReels = new List<int> {3, 3, 3, 3, 3},
                        GameFieldId = int.MinValue,
                        IconsNumForWin = 1,
                        IconsMinNumForAnticipation = 1,
                        AnticipatorId = 0,
                        Priority = 0
                    }
                },
                new List<GameFieldGeometryModel>
                {
                    new GameFieldGeometryModel
                    {
                        // Only one geometry is listed, game field index 0 with 5 reels.
                        GameFieldIndex = 0,
                        ReelsAmount = 5
                    }
                }
            );
            // Two bounce presenters: the first gets an empty int array, the second an array
            // holding 1; both pass true.
            anticipatorFeature.SetAnticipatorPresenters(
                new StoppedOrderReelSoundOnBounceAnticipatorPresenter(new int[] {}, true),
                new StoppedOrderReelSoundOnBounceAnticipatorPresenter(new[] {1}, true)
            );

            // Five feature sets are passed in this order: the anticipation set built above, win
            // lines, two draw-id change sets and the sticky-icon set.
            Configure<MultiEngineFeatureBuilderComponent>(c =>
                c.WithFeatureSets(
                    anticipatorFeature,
                    new MultiEngineWinLineCombinationFeatureSet(new[]
                    {
                        Civil3Constants.WinLinesMapping
                    }),
                    new IconsDrawIdChangeFeatureSet(Civil3Constants.DetectIconsIds,
                        Civil3Constants.BeforeFeatureChangeIconIds),
                    new IconsDrawIdChangeFeatureSet(Civil3Constants.DetectIconsIds,
                        Civil3Constants.AfterFeatureChangeIconIds, "Civil3DrawIdChangeRecoverFeatureId"),
                    new StickyIconStickOnFeatureSet()
                )
            );

            // Keeps the X-in-row popup from showing while free spins run.
            Configure<MultiEngineXInRowPopupComponent>(c =>
            {
                c.ShowDuringFreeSpins = false;
            });

			// One engine config built from Civil3Constants.SlotParams and a WinLinesMapping
			// created with 1 and 20.
			Configure<MultiEngineReelConfigComponent>(c =>
            {
                c.AddEngineConfig(
                    0,
                    0,
                    0,
                    Civil3Constants.SlotParams,
                    new WinLinesMapping(1, 20)
                );
            });

            // Sits in Configure rather than Register, and adds the IMultiEngineIconEnumerator
            // alias to an enumerator type that this file never appends itself.
            SetAliases(
                typeof(MultiEngineIconEnumeratorComponent),
                typeof(IMultiEngineIconEnumerator)
            );

            // Here BackgroundSoundComponent is the Sounds.BackgroundSound type chosen by the using
            // alias at the top; it gets the default sound action config.
            Configure<BackgroundSoundComponent>(c =>
            {
                c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
                c.SetResourcePath("slot/sounds/background/scene.object");
            });

            Configure<MultiEngineGameStateMachineWithFeatureManagerComponent>(
                c =>
                {
                    // Icons are replaced using the Civil3 replace map.
                    c.IconReplacer = new FromIconToRandomIconsReplacer(Civil3Constants.ReplaceIconsMap);
                    // Only a factory is stored; the component later calls it with game, pulse,
                    // requester and availability provider, which go straight into an IdleToBeginFs
                    // state machine typed on SpinResponseEx.
                    c.SetStateMachineFunc((game, pulse, requester, featureAvailabilityByIdProvider) =>
                        new Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins
                            .IdleToBeginFsGameStateMachine<Networking.Model.SpinResponseEx>(game, pulse,
                                requester,
                                featureAvailabilityByIdProvider));
                }
            );


            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                // The group comparer factory, built from the Civil3 comparer infos, is set under
                // key 0.
                c.SetIconComparerFactory(
                    0,
                    new GroupIconComparerFactory(Civil3Constants.IconComparerInfos)
                );
            });


            Configure<ProgressiveBarFeatureComponent>(c =>
            {
                // The feature id string used here also appears in the fly-icon config and the
                // segmentation settings below, so all three need changing together.
                var configDto = new ProgressiveBarFeatureConfigDto(
                    Civil3Constants.GetProgressBarResourceIdMapping(),
                    "PROGRESSIVE_FEATURE_458",
                    new Civil3ProgressiveBarFeatureActionBuilder(),
                    0.1f,
                    0,
                    1,
                    false,
                    new[] {nameof(SlotConstants.DataBuilderKeys.SellCommission)});

                // No game feature is set, and the transaction source and payment page are the
                // 458-specific progressive entries.
                var paymentDto = new ProgressiveBarFeaturePaymentsDto(
                    false,
                    GameFeature.None,
                    TransactionSourceType.ProgressiveMeter_458,
                    PaymentPageType.ProgressiveMap_458
                );

                // Config and payment DTOs are set in one call, so both must be built before it.
                c.SetConfigDto(configDto, paymentDto);
            });

            Configure<FlyIconFeatureComponent>(c =>
            {
                // The scene path and item name are format strings whose {0} and {1} slots get
                // filled later; they are passed along with the collecting-items map and the shared
                // progressive feature id.
                c.SetConfigDto(new FlyIconFeatureConfigDto(
                    "slot/popups/FlyIcon/scene_{0}.object",
                    "pin_icon",
                    Civil3Constants.CollectingItemsMap,
                    "PROGRESSIVE_FEATURE_458",
                    15,
                    "item{0}_{1}",
                    800)
                );
            });

            Configure<SegmentationTotalBetComponent>(c =>
            {
                // Tied to the same progressive feature id; with ShouldSendEventImmediately false,
                // the event is not sent as soon as it is raised.
                c.SetFeaturesIds("PROGRESSIVE_FEATURE_458");
                c.ShouldSendEventImmediately = false;
            });

            Configure<RetriggerEventComponent>(c =>
            {
                // On the progress-reset event, a segmentation total-bet events builder for the
                // progressive meter feature id is used.
                c.AddBuilder(Civil3Constants.ProgressResetedEventName,
                    new SegmentationTotalBetEventsBuilder(Civil3Constants.ProgressiveMeterFeatureId));
            });

            Configure<BonusGameManagerComponent>(c =>
            {
                // With this false, the manager does not start a bonus by its GUID even where one
                // is available.
                c.StartBonusByGuidIfPossible = false;
            });
        }

        #endregion
    }
}
