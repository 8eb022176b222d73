/*
 * Sets up the component list and component settings for slot game 13488 on top of
 * MfeSlotMultiDefaultSlotWithFeatureManagerComponents. Register first lets the base class build
 * its list. It then swaps in ChasingFireflies versions of the bottom panel, paytable, free-spin,
 * balance and sound components, appends extra components, drops a few and sets interface aliases.
 * After base.Configure, Configure sets up components by type, several of them types that Register
 * put in. All game data, such as icon mappings, win lines, fake reels and anticipation configs, is
 * read from ChasingFirefliesConstants.
 */
using BRITEVEX.Machines.Games.Game488;
using BRITEVEX.Machines.Games.Game488.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game488.Slot.Balance;
using BRITEVEX.Machines.Games.Game488.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game488.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game488.Slot.IconReplacer;
using BRITEVEX.Machines.Games.Game488.Slot.Sounds;
using BRITEVEX.Machines.Games.Game488.Slot.WildAnimationFeature;
using BRITEVEX.Machines.Games.Game488.Slot.WildCollectingFeature;
using BRITEVEX.Machines.Games.Game488.Slot.WildReleasingFeature;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Collision;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Info.FeatureManager;

namespace BRITEVEX.Machines.MfeSlotGames.Game13488
{
    public class SlotComponents13488 : MfeSlotMultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// slotContext defaults to null, and both arguments go to the base constructor unchanged.
        /// </summary>
        public SlotComponents13488(ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext) { }

        protected override void Register()
        {
            // Runs first so the Replace, InsertInsteadOf and Remove calls below act on the base
            // class's list; DefaultMultiEngineReelEngineComponent, aliased further down, is not
            // added in this method.
            base.Register();
            Replace(typeof(DefaultBottomPanelComponent), typeof(ChasingFirefliesBottomPanelComponent), false);
            // The alias is set on the replacement type right after its Replace, adding
            // IReelStateProvider to ChasingFirefliesBottomPanelComponent.
            SetAliases(typeof(ChasingFirefliesBottomPanelComponent), new[] { typeof(IReelStateProvider) });
            Replace(typeof(DefaultPayTableComponent), typeof(ChasingFirefliesPaytableComponent), false);
            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent), false);
            SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), new[] { typeof(IMultiEngineIconEnumerator) });
            SetAliases(typeof(DefaultMultiEngineReelEngineComponent), new[] { typeof(IMultiEngineSwitcher), typeof(MultiEngineReelEngineComponent) });
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(ChasingFirefliesFreeSpinsAnimationComponent), false);
            // Unlike the Replace calls, InsertInsteadOf takes no third argument; it is used for
            // both free-spin popups.
            InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(ChasingFirefliesMfeStartFreeSpinsPopupComponent));
            InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));
            Replace(typeof(FreeSpinsBackgroundComponent), typeof(MultiEngineFreespinsBackgroundComponentV3), false);
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(ChasingFirefliesFreeSpinsIndicatorComponent), false);
            Append(typeof(WelcomeSoundComponent));
            Append(typeof(ChasingFirefliesFreeSpinsBackgroundSoundComponent));
            Replace(typeof(EmotionsGameComponent), typeof(ChasingFirefliesEmotionSoundsComponent), false);
            Append(typeof(ChasingFirefliesWildCollectingCountComponent));
            Append(typeof(AnticipationComponent));
            Remove(typeof(MultiEngineNInRowPopupComponent));
            Append(typeof(ShowPopupComponent));
            Replace(typeof(BalanceComponent), typeof(ChasingFirefliesBalanceComponent), false);
            Replace(typeof(MegaWinPopupComponent), typeof(MegaWinNoPopupComponent), false);
            Append(typeof(ChasingFirefliesMfeModePanelComponent));
            Append(typeof(ChasingFirefliesMfeEndSessionComponent));
            // Autospin, sharing and bet mode switching are removed last, after all replacements
            // and appends.
            Remove(typeof(AutospinComponent));
            Remove(typeof(SharingComponent));
            Remove(typeof(BetModeSwitcherComponent));
        }

        protected override void Configure()
        {
            base.Configure();

            // Configures the bottom panel that Register swapped in, with its own presenter factory
            // and lock control turned on; the game state machine below also turns lock control on.
            Configure<ChasingFirefliesBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new ChasingFirefliesBottomPanelPresenteryFactory();
                c.UseLockControlManager = true;
            });

            // Built once outside the lambdas and handed to MultiEngineIconModelComponent; it wraps
            // a SymbolIconModelFactory with the icon and icon sound mappings.
            var iconModelFactory = new MappedIconModelFactory(
                new SymbolIconModelFactory(40, 0, null),
                ChasingFirefliesConstants.IconMapping, ChasingFirefliesConstants.IconSoundMapping);
            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // Registers a single engine config that uses only the first win-line set,
                // WinLinesMapping[0], while the win-line feature set below receives the whole
                // array.
                c.AddEngineConfig(0, 0, 0,
                    ChasingFirefliesConstants.SlotParams,
                    ChasingFirefliesConstants.WinLinesMapping[0]
                );
            });

            Configure<MultiEngineIconModelComponent>(c =>
            {
                c.SetIconModelFactory(iconModelFactory);
            });

            // Virtual, so a subclass can swap the icon comparers without rewriting Configure.
            ConfigureIconRenderer();

            // This enumerator is the one Register put in place of
            // MultiEngineIconEnumeratorComponent, so this call depends on that replacement.
            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c => { c.Configs = ChasingFirefliesConstants.FakeReelsConfig; });

            Configure<MultiEngineGameStateMachineWithFeatureManagerComponent>(c =>
            {
                c.UseLockControlManager = true;
            });


            // Plugs the last-spin wild replacer into the reels action data builder as its
            // IconReplacer.
            Configure<MultiEngineReelsActionDataBuilderComponent>(c => c.IconReplacer = new ChasingFirefliesLastSpinWildReplacer());

            // Four popup builders point at scene files under slot/popups/freespins; start and
            // retrigger go to the start popup component, win and lose to the end popup component.
            var startPopupBuilder = new StartFreeSpinPopupBuilder("slot/popups/freespins/start/scene.object");
            var retriggerPopupBuilder = new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger/scene.object");
            var endPopupBuilder = new EndFreeSpinPopupBuilder("slot/popups/freespins/win/scene.object");
            // The lose builder is the only auto-close builder of the four.
            var loosePopupBuilder = new EndFreeSpinsAutoClosePopupBuilder("slot/popups/freespins/lose/scene.object");

            Configure<ChasingFirefliesMfeStartFreeSpinsPopupComponent>(c =>
            {
                c.SetStartPopupBuilder(startPopupBuilder);
                c.SetAdditionalPopupBuilder(retriggerPopupBuilder);
            });

            Configure<EndFreespinsPopupComponent>(c =>
            {
                c.SetWinEndPopupBuilder(endPopupBuilder);
                c.SetLoseEndPopupBuilder(loosePopupBuilder);
            });

            // The state names come from CommonConstants, not from this game's constants.
            Configure<MultiEngineFreespinsBackgroundComponentV3>(c => c.SetStates(CommonConstants.FreespinsElementsStateNames));

            // All five feature sets are built before the lambda and captured by it;
            // WithFeatureSets receives them as anticipation, wild collecting, wild releasing, icon
            // animation and win line, which is not the order they are created in.
            var anticipationFeatureSet = InitializeAnticipationFeatureSet();
            var iconAnimationFeatureSet = new ChasingFirefliesWildAnimationFeatureSet();
            // Gets every win-line set and passes WinLinesMapping.Length as its count; the
            // remaining arguments are null except the seventh, which is true.
            var winLineCombinationFeatureSet = new MultiEngineWinLineCombinationFeatureSet(ChasingFirefliesConstants.WinLinesMapping,
                null, null, ChasingFirefliesConstants.WinLinesMapping.Length, null, null, true, null);
            var wildCollectingFeatureSet = InitializeWildCollectingFeatureSet();
            var wildReleasingFeatureSet = InitializeWildReleasingFeatureSet();
            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                c.WithFeatureSets(anticipationFeatureSet,
                    wildCollectingFeatureSet,
                    wildReleasingFeatureSet,
                    iconAnimationFeatureSet,
                    winLineCombinationFeatureSet
                );
            });
        }

        /// <summary>
        /// Both renderers get engine index 0 and a GroupIconComparerFactory built from the same
        /// IconComparerInfos, but each gets its own factory instance.
        /// </summary>
        protected virtual void ConfigureIconRenderer()
        {
            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(ChasingFirefliesConstants.IconComparerInfos));
            });

            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(ChasingFirefliesConstants.IconComparerInfos));
            });
        }
        /// <summary>
        /// Builds the anticipation set from the game's configs and field geometry, adds a single
        /// StoppedReelSoundOnStopAnticipatorPresenter built with the array {0}, and fills only the
        /// middle data-builder slot, with an aggregate collision builder.
        /// </summary>
        BRITEVEX.Machines.Slots.Games.Common.Anticipation.AnticipationFeatureSet InitializeAnticipationFeatureSet()
        {
            var anticipationFeatureSet = new AnticipationFeatureSet(ChasingFirefliesConstants.AnticipationConfigs, ChasingFirefliesConstants.GameFieldGeometry);
            anticipationFeatureSet.SetAnticipatorPresenters(new IAnticipatorPresenter[]
            {
                new StoppedReelSoundOnStopAnticipatorPresenter(new []{0}),
            });
            anticipationFeatureSet.ExtendDataBuilder(null, new AggregateAnticipationCollisionDataBuilder(), null);
            return anticipationFeatureSet;
        }

        /// <summary>
        /// The wild collecting set takes the wild icon ids, while the releasing set built below
        /// takes no arguments.
        /// </summary>
        FeatureSetBase InitializeWildCollectingFeatureSet()
        {
            return new ChasingFirefliesWildCollectingFeatureSet(
                        ChasingFirefliesConstants.WildIconsIds);
        }

        FeatureSetBase InitializeWildReleasingFeatureSet()
        {
            return new ChasingFirefliesWildReleasingFeatureSet();
        }
    }
}
