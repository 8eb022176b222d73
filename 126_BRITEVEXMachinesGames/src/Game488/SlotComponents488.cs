/*
 * Sets up slot game 488 by editing the component set inherited from the multi-engine
 * feature-manager base and then configuring those components. Register runs first and changes the
 * inherited list by appending, replacing, inserting, removing and aliasing component types.
 * Configure then gives settings to component types that Register put in place, such as the
 * replaced bottom panel, fake-reel enumerator and autospin components, through typed callbacks.
 * Both overrides call the base first, so the game's edits act on the defaults already present. The
 * private helpers build feature sets that Configure passes together to the multi-engine feature
 * builder.
 */
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Collision;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Games.Game488.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game488.Slot.BetSelection;
using BRITEVEX.Machines.Slots.Games.Common.AdditionalBetSelection.Components;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Sounds.DefaultSoundframeworkListeners;
using BRITEVEX.Machines.Slots.Games.Common.Sounds.CustomSoundframeworkListeners.Personal_Jackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.WinPresentations.PersonalJackpotWin;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.JackpotPickBonusGamePopups;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Presentation;
using BRITEVEX.Machines.Slots.Components.BonusGame.Popups.RandomPopups;
using BRITEVEX.Machines.Slots.Components.BonusGame.Popups;
using BRITEVEX.Machines.Slots.Components.BonusGame.WinFX;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Games.Game488.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game488.Slot.FreeSpins;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Games.Game488.Slot.IconReplacer;
using BRITEVEX.Machines.Games.Game488.Slot.TeasingFeature;
using BRITEVEX.Machines.Games.Game488.Slot.WildCollectingFeature;
using BRITEVEX.Machines.Games.Game488.Slot.WildReleasingFeature;
using BRITEVEX.Machines.Games.Game488.Slot.WildAnimationFeature;
using BRITEVEX.Machines.Games.Game488.Slot.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.DisplayValueProviders;
using BRITEVEX.Machines.SlotEngine.Builders;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game488
{
    /// <summary>
    /// Holds no state of its own. The game's behaviour comes entirely from the component types it
    /// registers and the settings it applies in the two overrides.
    /// </summary>
    internal class SlotComponents488 : Slots.Info.FeatureManager.MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Both contexts go to the base unchanged; this class does nothing at construction time.
        /// </summary>
        public SlotComponents488(Slots.ComponentFactory controllerContext, Slots.Components.Infra.SlotContext slotContext) : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            // The Replace, InsertInsteadOf and Remove calls below name default component types, so
            // the base registration has to run before them for those types to be present.
            base.Register();
            // Bottom panel components
            Append(typeof(Slot.BottomPanel.ChasingFirefliesBottomPanelLockerComponent));

            #region Bottom panel balance component

            // Swaps the default bottom panel for the game's panel. Configure sets its presenter
            // factory and lock-control flag on this replacement type, not on the default.
            Replace(typeof(Slots.Components.BottomPanelComponents.DefaultBottomPanelComponent), typeof(Slot.BottomPanel.ChasingFirefliesBottomPanelComponent));
            // Comes after the Replace because it names the replacement type. The bottom panel is
            // also made reachable as IReelStateProvider, so anything asking for that contract gets
            // this panel.
            SetAliases(typeof(Slot.BottomPanel.ChasingFirefliesBottomPanelComponent), typeof(IReelStateProvider));

            #endregion

            #region Pay Table State Handling

            // Uses the dynamic pay table in place of the default one. Nothing in Configure sets it
            // up further.
            Replace(typeof(Slots.Components.PayTable.DefaultPayTableComponent), typeof(Slots.Components.PayTable.DynamicPayTableComponent));

            #endregion

            Append(typeof(Slot.BetSelection.ChasingFirefliesBetSelectionPopupComponent));
            // Replaces the stub bet range with the real bet range component. The last argument is
            // an option of Replace whose effect is defined in the base class.
            Replace(typeof(Slots.Games.Common.BetRanges.StubBetRangeComponent), typeof(Slots.Games.Common.BetRanges.BetRangeComponent), true);
            Append(typeof(Slot.BetSelection.ChasingFirefliesBetSelectionPanelComponent));
            Append(typeof(Slot.BetSelection.ChasingFirefliesBetSelectionButtonInfoComponent));

            
            #region ReelEngine

            // Fake-reel enumeration takes the place of the plain multi-engine enumerator. Its reel
            // configs are set in Configure from FakeReelsConfig.
            Replace(typeof(Slots.Components.MultiEngine.MultiEngineIconEnumeratorComponent), typeof(Slots.Components.FakeReels.MultiEngineFakeReelsIconEnumeratorComponent));
            // Lets the replacement enumerator be found through its enumerator interface as well as
            // by its own type.
            SetAliases(typeof(Slots.Components.FakeReels.MultiEngineFakeReelsIconEnumeratorComponent), typeof(Slots.Components.FakeReels.IMultiEngineIconEnumerator));

            // Registers the default reel engine under two more names: the engine-switcher
            // interface and the base reel-engine type. Lookups by either name resolve to this one
            // component.
            SetAliases(typeof(Slots.Components.DefaultReelsEngine.DefaultMultiEngineReelEngineComponent), typeof(Slots.Components.MultiEngine.IMultiEngineSwitcher), typeof(Slots.Components.MultiEngine.MultiEngineReelEngineComponent));

            #endregion ReelEngine

            #region Animations

            // Each of these three Replace calls swaps one data-driven animation component for the
            // game's own. They cover regular spins, free spins and scatters.
            Replace(typeof(Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRegularSpinAnimationComponent), typeof(Slot.AnimationComponents.ChasingFirefliesRegularSpinAnimationComponent));
            Replace(typeof(Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenFreeSpinsAnimationComponent), typeof(Slot.AnimationComponents.ChasingFirefliesFreeSpinsAnimationComponent));
            Replace(typeof(Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenScatterAnimationComponent), typeof(Slot.AnimationComponents.ChasingFirefliesScatterSpinAnimationComponent));

            #endregion

            #region Free Spins

            // Uses InsertInsteadOf for the two free-spin popup components rather than Replace. The
            // start, retrigger and end builders for these types are supplied in Configure.
            InsertInsteadOf(typeof(Slots.Components.PopupsComponents.DefaultStartFreespinPopupComponent), typeof(Slots.Games.Common.FreeSpinsPopups.StartFreeSpinsPopupComponent));
            InsertInsteadOf(typeof(Slots.Components.PopupsComponents.EndFreespinPopupComponent), typeof(Slots.Games.Common.FreeSpinsPopups.EndFreespinsPopupComponent));
            // Uses the V3 multi-engine free-spins background. Configure gives it the common
            // free-spins element state names.
            Replace(typeof(Slots.Components.FreeSpinsBackgroundComponent), typeof(Slots.Components.MultiEngine.MultiEngineFreespinsBackgroundComponentV3));
            // The game's own free-spins indicator replaces the common indicator.
            Replace(typeof(Slots.Components.FreeSpinsIndicatorComponent), typeof(Game488.Slot.FreeSpins.ChasingFirefliesFreeSpinsIndicatorComponent));
            #endregion

            #region Sounds

            Append(typeof(Slots.Components.WelcomeSoundComponent));
            Append(typeof(Slot.Sounds.ChasingFirefliesFreeSpinsBackgroundSoundComponent));
            Append(typeof(Slots.Components.Sounds.AutoSpinsBackgroundSoundWithStatesComponent));
            // The game's emotion sounds component replaces the common emotions component. The
            // other sound components here are only appended.
            Replace(typeof(Slots.Components.EmotionsGameComponent), typeof(Slot.Sounds.ChasingFirefliesEmotionSoundsComponent));

            #endregion Sounds

            #region Personal Jackpot
            // The personal jackpot components are configured later with per-machine keys and a
            // bonus-game topic.
            Append(typeof(PersonalJackpotsComponent));
            Append(typeof(PersonalJackpotPanelManagerComponent));

            
            // Handles the jackpot-pick bonus popups. The matching popup command is added to
            // ShowPopupComponent in Configure.
            Append(typeof(JackpotPickBonusGamePopupsHandlerComponent));

            #endregion Personal Jackpot

            #region Bonus Game

            // Two detectors are registered under the same IBonusGameDetector contract, so that
            // contract resolves to more than one component. Only the slot-start detector receives
            // settings in Configure.
            AppendAs(typeof(Slots.Components.BonusGame.Detectors.BonusGameSlotStartDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(Slots.Components.BonusGame.Detectors.BonusGameFeatureMessageDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(Slots.Components.BonusGame.BonusGameStorageComponent), typeof(IBonusGameStorage));
            AppendAs(typeof(Slots.Components.BonusGame.Rewards.BonusGameCoinsRewardComponent), typeof(IBonusGameReward));
            // The bonus game manager is added under the feature-manager IFeature contract. The
            // feature manager the base class is built around reaches it through that contract.
            AppendAs(typeof(Slots.Components.BonusGame.BonusGameManagerComponent), typeof(BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts.IFeature));
            // Configure gives this requestor the single tag for the jackpot bonus game's remote
            // resources.
            Append(typeof(Slots.Games.Common.RemoteResourcesRequestorComponent));
            #endregion Bonus Game

            #region Wild Collecting
            Append(typeof(Slot.WildCollectingFeature.ChasingFirefliesWildCollectingCountComponent));
            #endregion Wild Collecting
            #region Anticipation

            Append(typeof(Slots.Games.Common.Anticipation.Component.AnticipationComponent));

            #endregion

            #region Merits

            Append(typeof(BRITEVEX.Machines.Slots.Components.Merits.MeritsComponent));

            #endregion

            // Drops the multi-engine N-in-row popup from the inherited set. Appending
            // ShowPopupComponent right after provides the popup path that Configure fills with the
            // bonus popup command.
            Remove(typeof(BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineNInRowPopupComponent));
            Append(typeof(BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ShowPopupComponent));
            Replace(typeof(Slots.Components.BalanceComponent), typeof(Slot.Balance.ChasingFirefliesBalanceComponent));

            // The autospin replacement is the type Configure later gives a BonusIcon.
            Replace(typeof(Slots.Components.Autospins.AutospinComponent), typeof(Slots.Components.Autospins.AutospinUntilExternalBonusComponent));
        }

        protected override void Configure()
        {
            // Runs the base settings first, so any setting below for the same component is applied
            // after the default one.
            base.Configure();

            #region State machine

            Configure<Slot.BottomPanel.ChasingFirefliesBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new Slot.BottomPanel.ChasingFirefliesBottomPanelPresenteryFactory();
                // The game state machine sets UseLockControlManager too, so the bottom panel and
                // the state machine both work with the lock-control manager.
                c.UseLockControlManager = true;
            });

            // One icon model factory is built here and shared. It wraps a symbol factory in the
            // game's icon mapping and icon sound mapping and is handed to the icon model component
            // below.
            var iconModelFactory = new MappedIconModelFactory(new SymbolIconModelFactory(40, 0), ChasingFirefliesConstants.IconMapping, ChasingFirefliesConstants.IconSoundMapping);

            #endregion

            #region Slot

            Configure<Slots.Components.MultiEngine.MultiEngineReelConfigComponent>(c =>
            {
                // Adds one engine config, which pairs SlotParams with the first entry of
                // WinLinesMapping. The win-line feature set built later receives the whole mapping
                // array instead.
                c.AddEngineConfig(0, 0,0, ChasingFirefliesConstants.SlotParams, ChasingFirefliesConstants.WinLinesMapping[0]);
            });

            Configure<Slots.Components.MultiEngine.MultiEngineIconModelComponent>(c =>
            {
                c.SetIconModelFactory(iconModelFactory);
            });
            
            #endregion

            #region Winlines

            Configure<Slots.Components.MultiEngine.MultiEngineIconRenderObjectComponent>(c =>
            {
                // The static and the animated icon render components each get their own
                // GroupIconComparerFactory. Both are built from the same IconComparerInfos, so
                // icons are grouped the same way in both.
                c.SetIconComparerFactory(0, new Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.GroupIconComparerFactory(ChasingFirefliesConstants.IconComparerInfos));
            });
            Configure<Slots.Components.MultiEngine.MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.GroupIconComparerFactory(ChasingFirefliesConstants.IconComparerInfos));
            });

            #endregion

            #region Fake reel

            Configure<Slots.Components.FakeReels.MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                // Assigns the fake-reel configs to the enumerator that Register swapped in.
                c.Configs = ChasingFirefliesConstants.FakeReelsConfig;
            });

            #endregion

            #region Game state machine

            Configure<Slots.Games.Common.GameStateMachine.FeatureManager.MultiEngineGameStateMachineWithFeatureManagerComponent>(c =>
            {
                c.UseLockControlManager = true;
            });

            Configure<Slots.Components.MultiEngine.MultiEngineReelsActionDataBuilderComponent>(c =>
            {
                // Gives the reels action data builder the game's last-spin wild replacer. Icons
                // are substituted through it when reel action data is built.
                c.IconReplacer = new ChasingFirefliesLastSpinWildReplacer();
            });

            #endregion

            #region Features

            #region Free Spins
            // Each free-spins popup builder is tied to one scene path. The same start, retrigger
            // and end builders are then passed to the popup components.
            Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder startPopupBuilder =
                new Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder("slot/popups/freespins/start/scene.object");

            Slots.Games.Common.FreeSpinsPopups.RetriggerFreeSpinPopupBuilder retriggerPopupBuilder =
                new Slots.Games.Common.FreeSpinsPopups.RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger/scene.object");

            Slots.Games.Common.FreeSpinsPopups.EndFreeSpinPopupBuilder endPopupBuilder =
                new Slots.Games.Common.FreeSpinsPopups.EndFreeSpinPopupBuilder("slot/popups/freespins/win/scene.object");

            Configure<Slots.Games.Common.FreeSpinsPopups.StartFreeSpinsPopupComponent>(c =>
            {
                c.SetStartPopupBuilder(startPopupBuilder);
                // The retrigger builder is set as the additional popup, next to the start popup,
                // on the same start component.
                c.SetAdditionalPopupBuilder(retriggerPopupBuilder);
            });
            Configure<Slots.Games.Common.FreeSpinsPopups.EndFreespinsPopupComponent>(c =>
            {
                c.SetWinEndPopupBuilder(endPopupBuilder);
                // The end builder is used for both the win and the lose case. The
                // end-of-free-spins popup therefore shows the same scene whether or not anything
                // was won.
                c.SetLoseEndPopupBuilder(endPopupBuilder);
            });

            Configure<Slots.Components.MultiEngine.MultiEngineFreespinsBackgroundComponentV3>(c => 
                c.SetStates(CommonConstants.FreespinsElementsStateNames)
            );

            #endregion

            #region Personal Jackpot
            // Personal jackpot keys are looked up by machine id from the game's constants.
            Configure<PersonalJackpotsComponent>(c => { c.KeysByMachineId = ChasingFirefliesConstants.PersonalJackpotKeysByMachineId; });
            // The panel manager is limited to a single topic, the bonus-game topic.
            Configure<PersonalJackpotPanelManagerComponent>(c => { c.HandleTopics = new[] { "BRITEVEX.BonusGame" }; });
            #endregion
            #region Bonus Game
            Configure<Slots.Components.BonusGame.Detectors.BonusGameSlotStartDetectorComponent>(c =>
            {
                // The slot-start detector receives only the first entry of BonusGameTypes, even if
                // that array holds more.
                c.SetBonusGameTypes(new[] {ChasingFirefliesConstants.BonusGameTypes[0]});
            });
            
            Configure<Slots.Games.Common.RemoteResourcesRequestorComponent>(c =>
            {
                c.RemoteResourcesTags = new List<string>() {"chasing_fireflies_jackpot_bonus_game"};
            });
            #endregion
            #region Anticipation

            // The feature sets from here to the wild-releasing one are only local values. They
            // take effect only once they are passed to the feature builder below.
            AnticipationFeatureSet anticipationFeatureSet = InitializeAnticipationFeatureSet();

            #endregion

            #region WILD ANIMATION

            ChasingFirefliesWildAnimationFeatureSet iconAnimationFeatureSet = new ChasingFirefliesWildAnimationFeatureSet();

            #endregion

            #region Winlines

            // The win-line feature set gets the full WinLinesMapping array, plus a count equal to
            // its length.
            MultiEngineWinLineCombinationFeatureSet winLineCombinationFeatureSet = new MultiEngineWinLineCombinationFeatureSet(ChasingFirefliesConstants.WinLinesMapping, null, null, ChasingFirefliesConstants.WinLinesMapping.Length);
            #endregion Winlines

            #region Teasing
            FeatureSetBase teasingFeatureSet = InitializeTeasingFeatureSet();
            #endregion Teasing

            FeatureSetBase wildCollectingFeatureSet = InitializeWildCollectingFeatureSet();
            FeatureSetBase wildReleasingFeatureSet = InitializeWildReleasingFeatureSet();
            
            #endregion  // Features

            #region Merits
            Configure<BRITEVEX.Machines.Slots.Components.Merits.MeritsComponent>(c =>
            {
                // The merits resource id is the same number as the game number in the class name.
                c.MeritsResourceId = 488;
            });

            #endregion

            Configure<Slots.Games.Common.Features.MultiEngineFeatureBuilderComponent>(c =>
            {
                // Each of the six feature sets built above reaches the game only through this one
                // call. A set built but left out of this list would not be used.
                c.WithFeatureSets(anticipationFeatureSet, teasingFeatureSet, wildCollectingFeatureSet, wildReleasingFeatureSet, iconAnimationFeatureSet, winLineCombinationFeatureSet);
            });

            #region Extra spin & Bonus popup
            Configure<Slots.Games.Common.ShowPopupComponent.ShowPopupComponent>(c =>
            {
                // The bonus popup command is registered under the event name
                // ShowBonusGamePopupEvent. It builds a simple floating popup initialised by the
                // jackpot-pick popup command.
                c.AddShowPopupCommandBuilder("ShowBonusGamePopupEvent",
                    new Slots.Games.Common.ShowPopupComponent.Common.CustomizablePopupCommandBuilder<Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingPopup>(
                        string.Empty, new Slots.Games.Common.JackpotPickBonusGamePopups.JackpotPickBonusPopupsInitializeCommand<Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingPopup>()
                        )
                    );
            });
            #endregion Extra spin & Bonus popup

            #region Autospin
            Configure<Slots.Components.Autospins.AutospinUntilExternalBonusComponent>(c =>
            {
                // The autospin replacement is given the first wild icon id as its bonus icon. The
                // teasing and wild-collecting sets receive the same WildIconsIds array.
                c.BonusIcon = ChasingFirefliesConstants.WildIconsIds[0];
            });

            #endregion

        }

        /// <summary>
        /// Builds anticipation from the game's anticipation configs and game field geometry. It
        /// adds one presenter and extends the data builder with an aggregate collision builder.
        /// </summary>
        private AnticipationFeatureSet InitializeAnticipationFeatureSet()
        {
            AnticipationFeatureSet anticipationFeatureSet = new AnticipationFeatureSet(ChasingFirefliesConstants.AnticipationConfigs, ChasingFirefliesConstants.GameFieldGeometry);

            // Sets only one presenter, which plays the stopped-reel sound on stop. It is given a
            // one-element int array, which C# fills with zero.
            anticipationFeatureSet.SetAnticipatorPresenters(new IAnticipatorPresenter[]
                {
                    new StoppedReelSoundOnStopAnticipatorPresenter(new int[1]),
                }
            );
            // Adds the aggregate collision data builder to the feature set's data building; the
            // first argument is passed as null.
            anticipationFeatureSet.ExtendDataBuilder(null, new AggregateAnticipationCollisionDataBuilder());

            return anticipationFeatureSet;
        }

        private FeatureSetBase InitializeTeasingFeatureSet()
        {
            // The teasing feature gets the full wild icon id array, the same one used for wild
            // collecting.
            return new ChasingFirefliesTeasingFeatureSet(ChasingFirefliesConstants.WildIconsIds);
        }

        private FeatureSetBase InitializeWildCollectingFeatureSet()
        {
            return new ChasingFirefliesWildCollectingFeatureSet(ChasingFirefliesConstants.WildIconsIds);
        }

        private FeatureSetBase InitializeWildReleasingFeatureSet()
        {
            // Unlike the teasing and wild-collecting sets, the wild-releasing feature set is built
            // without any icon ids.
            return new ChasingFirefliesWildReleasingFeatureSet();
        }
    }
}
