/*
 * Builds the component set for the Game518 slot on top of a multi-engine slot base that has a
 * feature manager. Register changes the inherited set of component types: it swaps types for
 * others, appends new types, adds aliases and removes types. Configure then sets up those
 * components through one lambda per type, with the work split across helper methods for the
 * feature builder, coins grab, personal jackpots, animations and free-spin popups. Paths, icon
 * ids, jackpot keys and similar settings come from the ISlotComponents518Configuration given to
 * the constructor. Two reel engines, indexed 0 and 1, get separate reel configs, icon comparers
 * and icon replacers.
 */
using BRITEVEX.Machines.Games.Game518.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab;
using BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab.Popups;
using BRITEVEX.Machines.Games.Game518.Slot.Configuration;
using BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab.IconsAnimation;
using BRITEVEX.Machines.Games.Game518.Slot.Animations;
using BRITEVEX.Machines.Games.Game518.Slot.RespinFeature;
using BRITEVEX.Machines.Games.Game518.Slot.Sound;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.NInRow;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Sound;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.Games.Game518.Slot.Precog;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FeatureBet;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.EventSystem;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsDrawIdChangeFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.Respin;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.RespinsSlot;
using ReelsEngine.BaseGame.StateMachine;
using Monosyne;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors;

using SpinResponseEx = BRITEVEX.Machines.Networking.Model.SpinResponseEx;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.JoiningExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.WinLines;

namespace BRITEVEX.Machines.Games.Game518
{
    /// <summary>
    /// Overrides Register to change which component types the slot uses, and Configure to set up
    /// the components it adds or swaps in. It holds no state of its own apart from the
    /// configuration object.
    /// </summary>
    public class SlotComponents518 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Read by every Configure lambda in this class. The constructor does not check it for
        /// null, so a null configuration only shows up as a NullReferenceException when one of
        /// those lambdas first runs.
        /// </summary>
        private readonly ISlotComponents518Configuration _configuration;

        /// <summary>
        /// Passes the factory and slot context to the base and keeps the configuration for the
        /// later Configure calls.
        /// </summary>
        public SlotComponents518(ComponentFactory controllerContext, 
                                 SlotContext slotContext, 
                                 ISlotComponents518Configuration configuration) : base(controllerContext, slotContext)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Edits the inherited component list in place. Many Replace calls swap a base or shared
        /// type for a cash-slot or game-specific type, and several later Configure blocks target
        /// exactly those replacement types.
        /// </summary>
        protected override void Register()
        {
            // Runs the inherited registrations before any of the replacements, appends and
            // removals below.
            base.Register();

            //Base
            Replace<MultiEngineIconRenderObjectComponent, CashSlotMultiEngineIconRenderObjectComponent>();
            // Adds the type it replaced as an alias of the new render-object component.
            SetAliases<CashSlotMultiEngineIconRenderObjectComponent>(typeof(MultiEngineIconRenderObjectComponent));

            Replace<MultiEngineIconEnumeratorComponent, CashSlotMultiEngineIconEnumeratorComponent>();
            // The alias here is the IMultiEngineIconEnumerator interface rather than the concrete
            // type that was replaced. Configure later sets CashSlotsContext on this component.
            SetAliases<CashSlotMultiEngineIconEnumeratorComponent>(typeof(IMultiEngineIconEnumerator));

            //Reels engines
            Replace<DefaultMultiEngineReelEngineComponent, CashSlotReelEngineSwitcherComponent>();
            // The switcher gets three aliases: the switcher interface, the engine base type, and
            // the default engine type it replaced. Configure later turns off ResetRespinTotalWin
            // on it and gives it an activity detector.
            SetAliases<CashSlotReelEngineSwitcherComponent>(typeof(IMultiEngineSwitcher),
                typeof(MultiEngineReelEngineComponent),
                typeof(DefaultMultiEngineReelEngineComponent));

            //Game state machine
            Replace<MultiEngineGameStateMachineWithFeatureManagerComponent, CashSlotMultiEngineDataDrivenGameStateMachineComponent>();

            //Free spin
            Replace<MultiEngineFreeSpinsBackgroundComponent, CashSlotMultiEngineFreeSpinsBackgroundComponentV3>(false);

            //Composite
            Replace<EndSpinCompositeEventHandlerComponent, PostponedCompositePanelessEventHandlerComponent>(false);

            // Unlike the swaps above it, these Replace calls pass false as an extra argument.
            Replace<HmbChainPriorityController, HmbChainPriorityFeatureStatesRespinController>(false);

            //N in a row is different in multi engine component
            Replace<MultiEngineNInRowPopupComponent, CashSlotMultiEngineNInRowPopupComponent>(false);

            //Replace reels action configuration for combined icons
            Replace<ReelsActionSourceComponent, CashSlotMultiReelsActionSourceComponent>(false);

            //Override bottom panel feature shutter
            Replace<DefaultBottomPanelComponent, WitchinWinsCashSlotFaceliftBottomPanelComponent>(false);

            // Two swaps in a row, one for feature-bet balance and one for the pay table.
            Replace<FeatureBetBalanceComponent, RespinsBalanceComponent>(false);
            Replace<DefaultPayTableComponent, DynamicPayTableComponent>(false);

            // Swaps the show-lines component for its cash-slot version.
            Replace<ShowLinesComponent, CashSlotShowLinesComponent>(false);

            //Autospins
            Replace<AutospinComponent, RespinAutospinComponent>(false);

            //Data builders
            AppendAs<CashSlotIconMultiReelActionDataBuilderPassiveLogicComponent, IconMultiReelActionDataBuilderPassiveLogicComponent>();
            // The cash-slot data-builder component added here is the one Configure gives a
            // CashSlotMultiReelActionDataBuilderContext.
            AppendAs<CashSlotMultiReelActionDataBuilderPassiveLogicComponent, MultiReelActionDataBuilderPassiveLogicComponent>();

            //Reel engines
            AppendAs<MultiIndependentReelEngineEventSystemComponent, BaseEngineEventSystemComponent>();

            //Composite
            AppendAs<CashSlotPostponedConditionComponent, PostponedConditionComponent>();
            // Appended under the IAnalyzeResponse type. ConfigureFeatureBuilder fills this
            // component with every feature set the game uses.
            AppendAs<CashSlotFeatureBuilderComponent, IAnalyzeResponse>();

            //Announce blockers
            Append<CashSlotFreeSpinsSoundWithStatesComponent>();
            // Appended next to the free-spins sound component under the announce-blockers group.
            Append<CashSlotAutoSpinsBackgroundSoundWithStatesComponent>();

            //Reel actions
            Append<CashSlotMultiReelDataBuilderSelectorComponent>();

            //Respins
            Append<CashSlotUpdateCounterFeatureComponent>();

            //Ui elements
            Append<CashSlotAdditionalUiElementsComponent>();

            // Configured in ConfigureCoinsGrabFeature with the whole configuration and the delay
            // between coin-grab spins.
            Append<WitchinWinsRespinAnimationComponent>();

            //Icon replacement features (like re-spins with additional wilds or cluster)
            Append<IconReplacementMultiEngineComponent>();

            // Appended right after IconReplacementMultiEngineComponent, in the icon-replacement
            // group.
            Append<IconMultiReelActionSourceComponent>();

            // Respin feature
            Append<RespinsRequestorComponent>();

            //welcome sound
            Append<WelcomeSoundComponent>();

            // Swaps the emotions component for the postponed custom emotion-sound component.
            Replace<EmotionsGameComponent, PostponedCustomEmotionSoundsComponent>(false);

            //Popups
            Append<ShowPopupComponent>();

            //Components removal
            Remove<MultiEngineReelsActionDataBuilderComponent>();
            // The multi-engine feature builder is removed here, while
            // CashSlotFeatureBuilderComponent was appended above.
            Remove<MultiEngineFeatureBuilderComponent>();

            // The jackpot keys and the panel's handled topics are set in ConfigureConfiguration.
            Append<PersonalJackpotsComponent>();
            Append<PersonalJackpotPanelManagerComponent>();

            // Appended with no settings of its own. The anticipation features themselves are built
            // in ConfigureFeatureBuilder.
            Append<ParallelAnticipationComponent>();

            // Receives the whole configuration in ConfigureCoinsGrabFeature.
            Append<WitchinWinsCoinsGrabJackpotsComponent>();

            // Uses InsertInsteadOf rather than Replace for the start-freespin popup.
            // ConfigureFreeSpin then gives it its start and retrigger popup builders.
            InsertInsteadOf<DefaultStartFreespinPopupComponent, StartFreeSpinsPopupComponent>();
            Replace<EndFreespinPopupComponent, EndFreespinsPopupComponent>(false);

            // Swaps the free-spins indicator for the both-sides cash-slot version.
            Replace<FreeSpinsIndicatorComponent, BothSidesCashSlotFreeSpinsIndicatorComponent>(false);

            //Animation
            Replace<DataDrivenRegularSpinAnimationComponent, WitchinWinsRegularSpinAnimationComponent>(false);
            // Each of these animation components is given the whole configuration in
            // ConfigureAnimations.
            Replace<DataDrivenFreeSpinsAnimationComponent, WitchinWinsFreeSpinsAnimationComponent>(false);
            Replace<DataDrivenScatterAnimationComponent, WitchinWinsScatterAnimationComponent>(false);

            // Also configured in ConfigureAnimations, even though it is not an animation swap.
            Append<WitchinWinsExternalConfigComponent>();

            // Swaps the mega-win popup for its event-based version.
            Replace<MegaWinPopupComponent, EventBasedMegaWinPopupComponent>(false);
        }
        /// <summary>
        /// Calls the base Configure first and then sets up this game's components. The helper
        /// methods each handle one area and are called from the middle and end of this method.
        /// </summary>
        protected override void Configure()
        {
            base.Configure();

            // Both the icon enumerator and the game state machine get the same slots context
            // object from the configuration.
            Configure<CashSlotMultiEngineIconEnumeratorComponent>(c =>
            {
                c.CashSlotsContext = _configuration.WitchinWinsSlotsContext;
            });

            Configure<CashSlotMultiEngineDataDrivenGameStateMachineComponent>(c =>
            {
                // Stores a factory, not a state machine. Each time the component invokes it, a new
                // ExtendedRespinGameStateMachine typed on SpinResponseEx is built from the four
                // arguments.
                c.SetStateMachineFunc((game, pulse, requester, provider) =>
                    new ExtendedRespinGameStateMachine<SpinResponseEx>(game,
                        pulse,
                        requester, provider));

                // Two replacers combined. The respin one uses the respin target icons, the respin
                // source icons without fast-cash icons, and the value 1. The regular-spin one uses
                // the regular target and source icons and the value 0. The same two values, 0 and
                // 1, are the engine indexes used below in SetIconComparerFactory and
                // AddEngineConfig.
                c.IconReplacer = new ComplexIconReplacer(new CashSlotIconReplacer(_configuration.ReSpinTargetIconReplace,
                        _configuration.ReSpinSourceIconReplaceWithoutFastCashIcons,
                        1),
                    new CashSlotIconReplacer(_configuration.RegularSpinTargetIconReplace,
                        _configuration.RegularSpinSourceIconReplace,
                        0));

                c.CashSlotsContext = _configuration.WitchinWinsSlotsContext;

                // Lock control is switched on here and also on the bottom panel component further
                // down.
                c.UseLockControlManager = true;
            });

            Configure<CashSlotMultiEngineIconRenderObjectComponent>(c =>
            {
                // Engines 0 and 1 each get their own GroupIconComparerFactory instance, but both
                // are built from the same IconComparerInfos.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(_configuration.IconComparerInfos));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(_configuration.IconComparerInfos));
            });

            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                // The animation render component gets a comparer factory only for engine 0.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(_configuration.IconComparerInfos));
            });

            // ConfigureConfiguration, which sets up the personal jackpot components, runs third in
            // this group. The group's order only matters if configuring one of these components
            // depends on another having been configured first.
            ConfigureFeatureBuilder();
            ConfigureCoinsGrabFeature();
            ConfigureConfiguration();
            ConfigureAnimations();

            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // Engines 0 and 1 share the same SlotParams and the same three zero arguments, and
                // differ only in their win-line mapping. Engine 0 gets WinLinesMapping(1, 9) and
                // engine 1 gets WinLinesMapping(0, 0).
                c.AddEngineConfig(
                    0,
                    0,
                    0,
                    _configuration.SlotParams,
                    new WinLinesMapping(1, 9));

                c.AddEngineConfig(
                    1,
                    0,
                    0,
                    _configuration.SlotParams,
                    new WinLinesMapping(0, 0));
            });

            Configure<WitchinWinsCashSlotFaceliftBottomPanelComponent>(c =>
            {
                // CoinsGrabFeature is in both name lists, while Respin is only in the first.
                c.PresenterFactory =
                    new CashSlotFaceliftBottomPanelPresenterFactory(new[] { "Respin", "CoinsGrabFeature" }, new[] { "CoinsGrabFeature" });
                c.UseLockControlManager = true;
            });

            Configure<MultiEngineIconModelComponent>(c =>
            {
                // Icon models are built from the configured sound mapping.
                c.SetIconModelFactory(new CashSlotMappedIconModelFactory(100, _configuration.SoundMapping));
            });

            Configure<CashSlotMultiEngineFreeSpinsBackgroundComponentV3>(c =>
            {
                // The background component uses the state names listed in the configuration.
                c.SetStates(_configuration.BackgroundStateNames);
            });

            Configure<CashSlotReelEngineSwitcherComponent>(c =>
            {
                // The switcher's respin total win is not reset, and it uses
                // CashSlotIsActiveDetector to decide whether an engine is active.
                c.ResetRespinTotalWin = false;

                c.SetActivityDetector(new CashSlotIsActiveDetector());
            });

            Configure<CashSlotMultiReelActionDataBuilderPassiveLogicComponent>(c =>
            {
                // Sets a fixed context for the cash-slot data builder, with no values taken from
                // the configuration.
                c.Context = new CashSlotMultiReelActionDataBuilderContext(-1, new[] { -1 }, false, null);
            });

            ConfigureFreeSpin();
        }

        /// <summary>
        /// Sets up the two personal-jackpot components appended in Register. Only the jackpot keys
        /// come from the configuration.
        /// </summary>
        private void ConfigureConfiguration()
        {
            Configure<PersonalJackpotsComponent>(c =>
            {
                // The jackpot keys are looked up by machine id.
                c.KeysByMachineId = _configuration.PersonalJackpotKeysByMachineId;
            });

            Configure<PersonalJackpotPanelManagerComponent>(c =>
            {
                // The panel manager handles only the BRITEVEX.SocialBonus topic.
                c.HandleTopics = new[] { "BRITEVEX.SocialBonus" };
            });
        }

        /// <summary>
        /// Builds the feature sets for the cash-slot feature builder and sets the analyze-on event
        /// on that builder.
        /// </summary>
        private void ConfigureFeatureBuilder()
        {
            Configure<CashSlotFeatureBuilderComponent>(c =>
            {
                // The anticipation set is built from the anticipation configs and the game-field
                // geometry. It is then extended with a predicate aggregator and given two
                // presenters before being added to the builder.
                var anticipationFeature = new AnticipationFeatureSet(
                    _configuration.AnticipationConfigs,
                    _configuration.
                        AnticipationGameFieldsGeometryList);

                anticipationFeature
                    .ExtendDataBuilder(
                        new AnticipatorPredicatesAggregator());

                anticipationFeature.SetAnticipatorPresenters(
                     new IAnticipatorPresenter[]
                    {
                        new StoppedOrderReelSoundOnBounceAnticipatorPresenter(new []
                        {
                            0,
                            1
                        }, true),
                        new TwinkOnBounceAnticipatorReelPresenter(
                            _configuration.AnticipatorBonusPattern,
                            _configuration.AnticipatorBonusIds,
                            false)
                    });

                // The builder gets its feature sets in a single WithFeatureSets call.
                // WithAnalyzeOnEvents then adds "RebuildAllFeatures" as an event on which the
                // features are analyzed.
                c
                .WithFeatureSets(
                anticipationFeature,
                new WitchinWinsCoinsGrabFeatureSet(_configuration),
                new WitchinWinsCashSlotRespinFeatureSet(true),
                new MultiEngineWinLineCombinationFeatureSet(_configuration.WinLinesMapping),
                new WitchinWinsCoinsGrabIconsAnimationFeatureSet(_configuration), 
                new CashSlotFastCashFeatureSet(2, _configuration.FastCashIconIndexes),
                new CashSlotWinLinesFeatureSet(2, _configuration.FastCashIconIndexes, new int[] { }),
                new WitchinWinsCashSlotRespinBackgroundSoundFeatureSet(),
                new PrecogFeatureSet(_configuration),

                new IconsDrawIdChangeFeatureSet(
                    _configuration.SpecialIconsIds,
                    _configuration.ChangeIconIds,
                    "IconsDrawIdChangeFeature",
                    new IsIconOnCombinationWinLinesPredicate()),
                new IconAnimationFeatureSet(
                    _configuration.SpecialIconsIds,
                    new[] { 0 },
                    true,
                    new IsIconOnCombinationWinLinesPredicate()))
                .WithAnalyzeOnEvents(new[] { "RebuildAllFeatures" });
            });
        }

        /// <summary>
        /// Sets up the coins-grab respin animation and jackpots, and links three popup event names
        /// to their command builders.
        /// </summary>
        private void ConfigureCoinsGrabFeature()
        {
            Configure<WitchinWinsRespinAnimationComponent>(c =>
            {
                c.AddConfiguration(_configuration);
                c.JackpotFeatureId = string.Empty;
                // The delay before a respin starts is taken from the configured delay between
                // coin-grab spins.
                c.DelayBeforeRespinBegin = _configuration.DelayBetweenCoinGrabSpins;
            });

            Configure<WitchinWinsCoinsGrabJackpotsComponent>(c =>
            {
                c.AddConfiguration(_configuration);
            });

            Configure<ShowPopupComponent>(c =>
            {
                // The welcome popup builder only needs a path. The win and grand-jackpot builders
                // below are given the whole configuration.
                c.AddShowPopupCommandBuilder("ShowWelcomeCoinGrabPopupEvent",
                    new SimplePopupCommandBuilder(_configuration.WelcomeCoinGrabPopupPath));

                c.AddShowPopupCommandBuilder("ShowWinCoinGrabPopupEvent",
                    new WitchinWinsCoinGrabShowWinPopupCommandBuilder(_configuration));

                c.AddShowPopupCommandBuilder("ShowGrandJackpotPopupEvent",
                    new WitchinWinsGrandJackpotShowPopupCommandBuilder(_configuration));

            });
        }
        /// <summary>
        /// Gives each of the four game-specific components the same configuration object.
        /// </summary>
        private void ConfigureAnimations()
        {
            Configure<WitchinWinsRegularSpinAnimationComponent>(c =>
            {
                c.AddConfiguration(_configuration);
            });

            Configure<WitchinWinsFreeSpinsAnimationComponent>(c =>
            {
                c.AddConfiguration(_configuration);
            });

            Configure<WitchinWinsExternalConfigComponent>(c =>
            {
                c.AddConfiguration(_configuration);
            });

            Configure<WitchinWinsScatterAnimationComponent>(c =>
            {
                c.AddConfiguration(_configuration);
            });
        }
        /// <summary>
        /// Sets up the free-spin start, retrigger and win popups for the two popup components put
        /// in place in Register. Each builder gets its own path from the configuration.
        /// </summary>
        private void ConfigureFreeSpin()
        {
            Configure<StartFreeSpinsPopupComponent>(c =>
            {
                c.SetStartPopupBuilder(new StartFreeSpinPopupBuilder(_configuration.FreeSpinsStartPath));

                c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder(_configuration.FreeSpinsRetriggerPath));
            });

            Configure<EndFreespinsPopupComponent>(c =>
            {
                // Only a win end-popup builder is set here.
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder(_configuration.FreeSpinsWinPath));
            });
        }
    }
}
