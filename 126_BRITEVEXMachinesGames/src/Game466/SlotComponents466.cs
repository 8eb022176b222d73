/*
 * Builds the component set for a multi-engine slot game with free spins, a bonus game,
 * anticipation effects, personal jackpots and popups. The framework runs Register first: it takes
 * the base registration, then appends, removes and swaps component types and sets interface
 * aliases. Configure then runs the base configuration and sets up each component through a lambda
 * on its concrete type. Several Configure calls target types that Register adds or swaps in, such
 * as the fake-reels icon enumerator and the replacement state machine. The two methods therefore
 * have to be edited together. Five engines, indexed 0 to 4, appear consistently across the reel
 * configs and icon comparer factories.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autofac;

using ReelsEngine.BaseGame.StateMachine;

using BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game466.Slot.FreeSpinsPopup;
using BRITEVEX.Machines.Games.Game466.Slot.MultiGameField;
using BRITEVEX.Machines.Games.Game466.Slot.OpenSesameFreeSpinsFeature;
using BRITEVEX.Machines.Games.Game466.Slot.OpenSesameFreeSpinsFeature.GameFields;
using BRITEVEX.Machines.Games.Game466.Slot.OpenSesameFreeSpinsFeature.SelectionPopup;
using BRITEVEX.Machines.Games.Game466.Slot.PersonalJackpot;
using BRITEVEX.Machines.Games.Game466.Slot.ProgressiveMeterFeature;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.EmotionsComponent;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.CommonAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter.Implementation.MetaInfo;
using BRITEVEX.TextValueFormatter.Implementation.RangeInfo;
using BRITEVEX.TextValueFormatter.RequestParameters;
using BackgroundSoundComponent = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundComponent; // the machine configures it with a resource path and sound configuration

namespace BRITEVEX.Machines.Games.Game466
{
    /// <summary>
    /// Customizes the multi-engine feature-manager slot by editing the inherited component list in
    /// Register and setting up the resulting components in Configure.
    /// </summary>
    public class SlotComponents466 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Passes both arguments to the base unchanged; slotContext may be left null by callers.
        /// </summary>
        public SlotComponents466(
            ComponentFactory controllerContext,
            SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
        }

        /// <summary>
        /// Edits the inherited component list by type, so each Replace or Remove only works on a
        /// type that is already registered at that point.
        /// </summary>
        protected override void Register()
        {
            // Runs before any edits, so the Replace, Remove and SetAliases calls below find the
            // types registered by the base class.
            base.Register();
            Append(typeof(BackgroundSoundComponent));

            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponent), appendAliases: false);
            Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent), appendAliases: false);
            // Unlike every other Replace in this method, this one passes true for appendAliases.
            Replace(typeof(StubCompositeTotalBetComponent), typeof(CompositeTotalBetComponent), true);
            AppendAs(typeof(ConstantsFeatureBetComponent), typeof(IFeatureBet));

            // The alias is set on the default enumerator just before it is swapped out. Because
            // that Replace passes false, Configure sets the same alias again on the fake-reels
            // enumerator.
            SetAliases(typeof(MultiEngineIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));
            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent), false);
            // Lets lookups by IMultiEngineSwitcher or MultiEngineReelEngineComponent resolve to
            // the default reel engine, which Configure later gives a game-field activity detector.
            SetAliases(typeof(DefaultMultiEngineReelEngineComponent), typeof(IMultiEngineSwitcher), typeof(MultiEngineReelEngineComponent));
            Replace(typeof(EndFreespinPopupComponent), typeof(OpenSesameEndFreeSpinsPopupComponent), false);

            // With the default start popup removed, Configure registers a start free-spins popup
            // builder on ShowPopupComponent under the OpenSesameShowStartFsPopup key.
            Remove(typeof(FreeSpinsIndicatorComponent));
            Remove(typeof(DefaultStartFreespinPopupComponent));
            // Appended here so that Configure can attach the converter that maps a set of
            // game-field indices to a state name.
            Append(typeof(MultiEngineFreeSpinGameFieldsSwitcherComponent));
            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(OpenSesameFreeSpinsBackgroundComponent), false);

            // Only the component is registered here; its anticipation feature set is built in
            // Configure and handed to the feature builder.
            Append(typeof(AnticipationComponent));

            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(OpenSesameRegularSpinAnimationComponent), false);
            Replace(typeof(DataDrivenSpinAnimationComponent), typeof(OpenSesameSpinAnimationComponent), false);
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(OpenSesameFreeSpinsAnimationComponent), false);
            Append(typeof(OpenSesameFreeSpinsFeatureEventHandlerComponent));
            Append(typeof(PersonalJackpotsComponent));
            Append(typeof(ShowPopupComponent));
            // The bonus game pieces are registered under their contracts. Two types each share
            // IBonusGameReward and IBonusGameDetector, and the manager is registered as an
            // IFeature.
            AppendAs(typeof(BonusGameGameFieldPickRewardComponent), typeof(IBonusGameReward));
            AppendAs(typeof(BonusGameFreeSpinsRewardComponent), typeof(IBonusGameReward));
            AppendAs(typeof(BonusGameSlotStartDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(BonusGameFeatureMessageDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(BonusGameStorageComponent), typeof(IBonusGameStorage));
            AppendAs(typeof(BonusGameManagerComponent), typeof(IFeature));

            //must be registered after all EventHandlerComponents
            Replace(
                typeof(MultiEngineGameStateMachineWithFeatureManagerComponent),
                typeof(OpenSesameGameStateMachineComponent),
                false);
            // Appended after the state machine swap that the preceding comment requires to follow
            // the event handler components.
            Append(typeof(OpenSesameNextGameFieldUpdateComponent));

            // Replaces the stock emotions component with one that postpones emotion sounds, and
            // keeps none of the old aliases.
            Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent), appendAliases: false);

            // Configure gives this requestor a single resource tag for the bonus game.
            Append(typeof(RemoteResourcesRequestorComponent));
        }

        /// <summary>
        /// Calls the base configuration first, so each Configure call below overrides any setting
        /// the base made on the same component.
        /// </summary>
        protected override void Configure()
        {
            base.Configure();
            Configure<MultiEngineFreeSpinGameFieldsSwitcherComponent>(
                c =>
                {
                    // The state name depends only on whether field 0 is present. For example, an
                    // input holding 0 and 1 gives "gamefield_0", and one holding 2 and 3 gives
                    // "gamefield_1_2_3_4".
                    c.GameFieldStateConvertor = input =>
                        input.Contains(0) ? "gamefield_0" : "gamefield_1_2_3_4";
                });

            Configure<DefaultMultiEngineReelEngineComponent>(
                c =>
                {
                    c.SetActivityDetector(new OpenSesameGameFieldActivityDetector());
                });

            Configure<OpenSesameEndFreeSpinsPopupComponent>(
                c =>
                {
                    // The end free-spins popup formats its values with the simple range preset.
                    c.Formatter = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
                });

            Configure<OpenSesameFreeSpinsBackgroundComponent>(
                c =>
                {
                    // The free-spins background uses the shared free-spins element state names.
                    c.SetStates(CommonConstants.FreespinsElementsStateNames);
                });

            // Built outside any lambda so that the configured set, with its aggregator and
            // presenters, can be passed to the feature builder below.
            var anticipatorFeature = new AnticipationFeatureSet(
                OpenSesameConstants.AnticipationConfigs,
                OpenSesameConstants.AnticipationGeometryList);
            anticipatorFeature.ExtendDataBuilder(new AnticipatorPredicatesAggregator());
            // Two presenters are used. The first gets a one-element int array, which holds 0. The
            // twink name pattern uses only positional placeholders 2 and 3, and no reels are
            // excluded.
            anticipatorFeature.SetAnticipatorPresenters(new IAnticipatorPresenter[]
            {
                        new StoppedOrderReelSoundOnStopAnticipatorPresenter(new int[1], true),
                        new TwinkOnBounceAnticipatorReelPresenter(
"twink_reel_{2}_iconid_{3}",
reelIndecesExcludedFromPresentation: null)
            });

            // Six feature sets are combined. The FsGameFields array is passed to the icon
            // animation set, and its length to the game-fields set, so both follow the same field
            // list. Analysis also runs on the two bonus-game award events.
            Configure<MultiEngineFeatureBuilderComponent>(
                c =>
                {
                    c
                       .WithFeatureSets(
                            new MultiEngineWinLineCombinationFeatureSet(OpenSesameConstants.WinLinesMapping),
                            anticipatorFeature,
                            new OpenSesameScatterMetterFeatureSet(),
                            new OpenSesameFreeSpinsTotalWinFeatureSet(),
                            new IconAnimationFeatureSet(
                                new[] { 15 },
                                OpenSesameConstants.FsGameFields),
                            new OpenSesameGameFieldsFeatureSet(OpenSesameConstants.FsGameFields.Length))
                       .WithAnalyzeOnEvents("BonusGameAwardedWithRewardEventId", "BonusGameAwardedWithFreeSpinsEventId");
                });

            Configure<PersonalJackpotsComponent>(
                c =>
                {
                    // The jackpot keys are chosen per machine id from a fixed constant map.
                    c.KeysByMachineId = OpenSesameConstants.PersonalJackpotKeysByMachineId;
                });

            // Sets up engines 0 to 4 with the same SlotParams. Each engine takes the
            // WinLinesMapping entry at its own index, so that mapping needs at least five entries.
            // Only the two middle arguments differ between engines.
            Configure<MultiEngineReelConfigComponent>(c =>
                                                  {
                                                      c.AddEngineConfig(0, 0, 0, OpenSesameConstants.SlotParams, OpenSesameConstants.WinLinesMapping[0]);
                                                      c.AddEngineConfig(1, 0, 0, OpenSesameConstants.SlotParams, OpenSesameConstants.WinLinesMapping[1]);
                                                      c.AddEngineConfig(2, 0, 5, OpenSesameConstants.SlotParams, OpenSesameConstants.WinLinesMapping[2]);
                                                      c.AddEngineConfig(3, 3, 0, OpenSesameConstants.SlotParams, OpenSesameConstants.WinLinesMapping[3]);
                                                      c.AddEngineConfig(4, 3, 5, OpenSesameConstants.SlotParams, OpenSesameConstants.WinLinesMapping[4]);
                                                  });

            Configure<BackgroundSoundComponent>(
                c =>
                {
                    // Uses the default sound action config and loads the background sound scene
                    // from the slot resources.
                    c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
                    c.SetResourcePath("slot/sounds/background/scene.object");
                });

            Configure<MultiEngineIconModelComponent>(
                c =>
                {
                    // Icon and sound mappings are applied on top of a symbol factory created with
                    // 33.
                    c.SetIconModelFactory(
                        new MappedIconModelFactory(
                            new SymbolIconModelFactory(33),
                            OpenSesameConstants.IconMapping,
                            OpenSesameConstants.IconSoundMapping));
                });

            Configure<MultiEngineIconRenderObjectComponent>(
                c =>
                {
                    // Each of the five engines gets its own GroupIconComparerFactory instance, all
                    // built from the same comparer infos. The animated render component below
                    // repeats this setup, so both should change together.
                    c.SetIconComparerFactory(
                        0,
                        new GroupIconComparerFactory(OpenSesameConstants.IconComparerInfos));
                    c.SetIconComparerFactory(
                        1,
                        new GroupIconComparerFactory(OpenSesameConstants.IconComparerInfos));
                    c.SetIconComparerFactory(
                        2,
                        new GroupIconComparerFactory(OpenSesameConstants.IconComparerInfos));
                    c.SetIconComparerFactory(
                        3,
                        new GroupIconComparerFactory(OpenSesameConstants.IconComparerInfos));
                    c.SetIconComparerFactory(
                        4,
                        new GroupIconComparerFactory(OpenSesameConstants.IconComparerInfos));
                });

            Configure<MultiEngineAnimIconRenderObjectComponent>(
                c =>
                {
                    // Mirrors the static icon render setup: engines 0 to 4 each get a comparer
                    // factory built from IconComparerInfos.
                    c.SetIconComparerFactory(
                        0,
                        new GroupIconComparerFactory(OpenSesameConstants.IconComparerInfos));
                    c.SetIconComparerFactory(
                        1,
                        new GroupIconComparerFactory(OpenSesameConstants.IconComparerInfos));
                    c.SetIconComparerFactory(
                        2,
                        new GroupIconComparerFactory(OpenSesameConstants.IconComparerInfos));
                    c.SetIconComparerFactory(
                        3,
                        new GroupIconComparerFactory(OpenSesameConstants.IconComparerInfos));
                    c.SetIconComparerFactory(
                        4,
                        new GroupIconComparerFactory(OpenSesameConstants.IconComparerInfos));
                });

            // Maps three event names to popup builders, each pairing a scene path with an
            // initialize command. Only the single-jackpot path carries a {0} placeholder; the
            // total-jackpot popup always uses scene_1.
            Configure<ShowPopupComponent>(com =>
                                              {
                                                  com.AddShowPopupCommandBuilder(
                                                      "ReelsJackpotShowPopupEvent",
                                                      new CustomizablePopupCommandBuilder<SimpleFloatingPopup>(
                                                          "slot/popups/jackpotWin/scene_{0}.object",
                                                          new OpenSesameSingleJackpotPopupInitializeCommand<SimpleFloatingPopup>()));
                                                  com.AddShowPopupCommandBuilder(
                                                      "ShowTotalJackpotPopup",
                                                      new CustomizablePopupCommandBuilder<SimpleFloatingPopup>(
                                                          "slot/popups/jackpotWin/scene_1.object",
                                                          new OpenSesameTotalJackpotWinPopupInitializeCommand<SimpleFloatingPopup>()));
                                                  com.AddShowPopupCommandBuilder(
                                                      "OpenSesameShowStartFsPopup",
                                                      new CustomizablePopupCommandBuilder<SimpleFloatingPopup>(
                                                          "slot/popups/freespins/start.object",
                                                          new OpenSesameStartFsPopupInitializeCommand<SimpleFloatingPopup>()));
                                              });

            Configure<BonusGameSlotStartDetectorComponent>(c =>
            {
                // The slot-start detector checks on slot start and reacts only to the OpenSesame
                // bonus game type.
                c.SetSlotStartType(SlotStartDetectorType.OnSlotStart);
                c.SetBonusGameTypes("OpenSesame");
            });

            Configure<RemoteResourcesRequestorComponent>(c =>
            {
                // A single tag is requested, naming the game-field pick bonus.
                c.RemoteResourcesTags = new List<string>{ "GameFieldPickBonus_OpenSesame" };
            });

            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(
                       c =>
                       {
                           // The fake reels take their icon configs from a constant.
                           c.Configs = OpenSesameConstants.FakeReelsConfig;
                       });
            // Restores the IMultiEngineIconEnumerator alias on the replacement enumerator, because
            // Register swapped it in with appendAliases false.
            SetAliases(
                typeof(MultiEngineFakeReelsIconEnumeratorComponent),
                typeof(IMultiEngineIconEnumerator));

            Configure<OpenSesameGameStateMachineComponent>(
            config =>
            {
                // Supplies a factory for the state machine, so it is built from the game, pulse,
                // requester and provider the component passes in, typed on SpinResponseEx.
                config.SetStateMachineFunc(
                (game, pulse, requester, provider) =>
                new IdleToBeginFsGameStateMachine<SpinResponseEx>(game, pulse, requester, provider));
                // The state machine and the bottom panel below both turn on the lock control
                // manager.
                config.UseLockControlManager = true;
            });

            Configure<FaceliftBottomPanelComponent>(
                config =>
                {
                    config.UseLockControlManager = true;
                });
        }
    }
}
