/*
 * Assembles the component set for game 481, a multi-engine slot built on the feature-manager base
 * class. Register edits the inherited component list by removing, appending, replacing and
 * aliasing components, among them bet selection, bottom panel, free-spin popups, bonus-game
 * detectors, personal jackpots and sounds. Configure then sets up many of those components through
 * typed callbacks, using constants held in SamuraiHonorConstants and
 * SamuraiHonorBonusGameConstants. Both overrides call the base version first and then layer their
 * own changes on top. Configure builds the anticipation feature set once and passes it to the
 * multi-engine feature builder along with the win-line, wild-animation and teasing sets.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Collision;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPicker;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.JackpotPickBonusGamePopups;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Games.Game481.Slot;
using BRITEVEX.Machines.Games.Game481.Slot.Anticipator;
using BRITEVEX.Machines.Games.Game481.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game481.Slot.Autospin;
using BRITEVEX.Machines.Games.Game481.Slot.BetSelection;
using BRITEVEX.Machines.Games.Game481.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game481.Slot.FreeSpinsPopups;
using BRITEVEX.Machines.Games.Game481.Slot.GameStateMachine;
using BRITEVEX.Machines.Games.Game481.Slot.MultiEngine;
using BRITEVEX.Machines.Games.Game481.Slot.ReelActions;
using BRITEVEX.Machines.Games.Game481.Slot.TeasingFeature;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.JackpotPickBonus.BonusGameContainer.SamuraiHonor;
using BackgroundSoundComponent = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundComponent; // the machine configures it with a resource path and sound configuration

namespace BRITEVEX.Machines.Games.Game481
{
    /// <summary>
    /// Holds no state of its own; it only overrides the registration and configuration steps of
    /// MultiDefaultSlotWithFeatureManagerComponents.
    /// </summary>
    internal class SlotComponents481 : MultiDefaultSlotWithFeatureManagerComponents
    {
        #region Constructors

        /// <summary>
        /// Forwards both contexts unchanged to the base class, which does all the construction
        /// work.
        /// </summary>
        public SlotComponents481(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext) { }

        #endregion

        /// <summary>
        /// Each call below edits the component list by component type, and several calls name a
        /// type that an earlier line in this method added.
        /// </summary>
        protected override void Register()
        {
            // The base list comes first, so the Remove and Replace calls below have base entries
            // to act on.
            base.Register();
            Remove<MultiEngineNInRowPopupComponent>();
            Append<SamuraiHonorBetSelectionPopupComponent>();
            Append<ClickableSymbolsBetSelectionIndicatorComponent>();
            Replace<StubBetRangeComponent, BetRangeComponent>();
            Replace<DefaultBottomPanelComponent, SamuraiHonorBottomPanelComponent>(false);
            Replace<DefaultPayTableComponent, DynamicPayTableComponent>(false);
            Append<WelcomeSoundComponent>();
            Replace<EmotionsGameComponent, PostponedCustomEmotionSoundsComponent>(false);
            Append<BackgroundSoundComponent>();
            Replace<MultiEngineReelConfigComponent, SamuraiHonorReelConfigComponent>();
            Replace<MultiEngineLineModelComponent, MultiEngineNoWinLinesLineModelComponent>();
            Replace<MultiEngineIconEnumeratorComponent, SamuraiHonorIconEnumeratorComponent>();
            // Refers to the replacement type added on the line above rather than to the type it
            // replaced, so the two lines must stay in this order.
            SetAliases<SamuraiHonorIconEnumeratorComponent, IMultiEngineIconEnumerator>();
            // Gives one component two extra names, an interface and a base class, so code that
            // looks up either name resolves to this engine.
            SetAliases<DefaultMultiEngineReelEngineComponent, IMultiEngineSwitcher, MultiEngineReelEngineComponent>();
            Replace<DataDrivenRegularSpinAnimationComponent, SamuraiHonorRegularSpinAnimationComponent>(false);
            Replace<DataDrivenScatterAnimationComponent, SamuraiHonorScatterSpinAnimationComponent>(false);
            Replace<DataDrivenFreeSpinsAnimationComponent, SamuraiHonorFreeSpinAnimationComponent>(false);
            Remove<MinigameComponent>();
            // Registers the picker game under IFreeSpinsPickerLauncher in place of the minigame
            // component removed just above.
            AppendAs<FreeSpinsPickerGameComponent, IFreeSpinsPickerLauncher>();
            Replace<FreeSpinsIndicatorComponent, SamuraiHonorFreeSpinsIndicatorComponent>(false);
            InsertInsteadOf<DefaultStartFreespinPopupComponent, StartFreeSpinsPopupComponent>();
            InsertInsteadOf<EndFreespinPopupComponent, EndFreespinsPopupComponent>();
            Append<AnticipationComponent>();
            Append<JackpotPickBonusGamePopupsHandlerComponent>();
            // This detector and the one on the next line are both registered under
            // IBonusGameDetector, so that contract has two entries here.
            AppendAs<BonusGameSlotStartDetectorComponent, IBonusGameDetector>();
            AppendAs<BonusGameFeatureMessageDetectorComponent, IBonusGameDetector>();
            AppendAs<BonusGameStorageComponent, IBonusGameStorage>();
            AppendAs<BonusGameCoinsRewardComponent, IBonusGameReward>();
            // The bonus-game manager joins the list under IFeature, while storage and reward above
            // are registered under their own bonus-game contracts.
            AppendAs<BonusGameManagerComponent, IFeature>();
            Append<RemoteResourcesRequestorComponent>();
            Replace<MultiEngineGameStateMachineWithFeatureManagerComponent, SamuraiHonorGameStateMachineComponent>();
            Append<SamuraiHonorGameFieldsSwitcherComponent>();
            Append<PersonalJackpotsComponent>();
            Append<PersonalJackpotPanelManagerComponent>();
            Append<ShowPopupComponent>();
            Append<SamuraiHonorBottomPanelLockerComponent>();
            Replace<AutospinComponent, SamuraiHonorAutospinComponent>(false);
            Replace<MultiEngineReelsActionDataBuilderComponent, SamuraiHonorReelsActionDataBuilderComponent>(false);
            Append<MeritsComponent>();    
        }

        /// <summary>
        /// Every callback below is keyed by component type, and each type it names is either added
        /// in Register or comes from the base list.
        /// </summary>
        protected override void Configure()
        {
            base.Configure();
            // Built once here because this same instance is handed to the feature builder further
            // down.
            var anticipationFeatureSet = InitializeAnticipationFeatureSet();
            Configure<DefaultMultiEngineReelEngineComponent>(c =>
            {
                // The free-spin mode mapping and the literal 0 are passed straight to the
                // detector, which the reel engine uses as its activity detector.
                c.SetActivityDetector(new ActivityDetectorByFreeSpinModeId(SamuraiHonorConstants.FreeSpinModeIdMapping, 0));
            });

            Configure<SamuraiHonorBetSelectionPopupComponent>(c =>
            {
                c.Settings = new BetSelectionSettings(1300);
            });

            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                // Four feature sets are supplied in one call: anticipation, win-line combinations,
                // wild icon animation and teasing.
                c.WithFeatureSets(
                    anticipationFeatureSet,
                    new MultiEngineWinLineCombinationFeatureSet(SamuraiHonorConstants.WinLinesMapping,
                        null, null, SamuraiHonorConstants.WinLinesMapping.Length),
                    new IconAnimationWithCustomNameFeatureSet(SamuraiHonorConstants.WildIconIds,
                        "indication", new[] { 0, 1, 2, 3 }),
                    new SamuraiHonorTeasingFeatureSet(SamuraiHonorConstants.WildIconIds));
            });

            Configure<SamuraiHonorBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new SamuraiHonorBottomPanelPresenterFactory();
                // The game state machine component is set to use the lock control manager as well,
                // at the end of this method.
                c.UseLockControlManager = true;
            });

            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                // Each index receives its own GroupIconComparerFactory instance, and all four are
                // built from the same TopMostVisibilityIcons group.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(SamuraiHonorConstants.TopMostVisibilityIcons));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(SamuraiHonorConstants.TopMostVisibilityIcons));
                c.SetIconComparerFactory(2, new GroupIconComparerFactory(SamuraiHonorConstants.TopMostVisibilityIcons));
                c.SetIconComparerFactory(3, new GroupIconComparerFactory(SamuraiHonorConstants.TopMostVisibilityIcons));
            });

            // Repeats the four comparer factories for the animated render component; adding or
            // dropping an index has to be done in both blocks.
            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(SamuraiHonorConstants.TopMostVisibilityIcons));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(SamuraiHonorConstants.TopMostVisibilityIcons));
                c.SetIconComparerFactory(2, new GroupIconComparerFactory(SamuraiHonorConstants.TopMostVisibilityIcons));
                c.SetIconComparerFactory(3, new GroupIconComparerFactory(SamuraiHonorConstants.TopMostVisibilityIcons));
            });

            Configure<EndFreespinsPopupComponent>(c =>
            {
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win/scene.object"));
                c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win/scene.object"));
                // The end-of-free-spins popup formats its win value with
                // SimpleDigitRangeFormatter.
                c.SetWinValueFormatter(new SimpleDigitRangeFormatter());
            });


            Configure<StartFreeSpinsPopupComponent>(c =>
            {
                // The first free-spin award and a retrigger each get their own builder and their
                // own scene path.
                c.SetStartPopupBuilder(new SamuraiHonorStartFreeSpinsPopupBuilder("slot/popups/freespins/start/scene.object"));
                c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger/scene.object"));
            });

            // The reel config is initialised here in Configure, not when the component is
            // registered.
            Configure<SamuraiHonorReelConfigComponent>(c => { c.InitReelConfig(); });

            Configure<MultiEngineIconModelComponent>(c =>
            {
                // The factory receives 88, 0, an empty string and "indication" as given; the last
                // argument matches the animation name used for the wild feature set.
                c.SetIconModelFactory(new SymbolIconModelFactory(88,
                    0, string.Empty, "indication"));
            });

            Configure<PersonalJackpotsComponent>(c =>
            {
                // The jackpot keys are looked up per machine from a constant table.
                c.KeysByMachineId = SamuraiHonorConstants.PersonalJackpotKeysByMachineId;
            });

            Configure<MeritsComponent>(c =>
            {
                c.MeritsResourceId = 481;
            });

            Configure<BonusGameSlotStartDetectorComponent>(c =>
            {
                // Only element 0 of BonusGameTypes is passed, so the other entries are never used
                // here, and an empty array would throw an IndexOutOfRangeException at this point.
                c.SetBonusGameTypes(SamuraiHonorBonusGameConstants.BonusGameTypes[0]);
            });

            Configure<PersonalJackpotPanelManagerComponent>(c =>
            {
                // The jackpot panel manager handles only messages on the "BRITEVEX.BonusGame"
                // topic.
                c.HandleTopics = new string[] { "BRITEVEX.BonusGame" };
            });

            Configure<RemoteResourcesRequestorComponent>(c =>
            {
                // The requestor is given a single tag, so any other remote resource this game
                // needs would have to be added to this list.
                c.RemoteResourcesTags = new List<string>() { "samurai_honor_jackpot_bonus_game" };
            });
            
            Configure<ShowPopupComponent>(c =>
            {
                // The event name is a plain string key, so the code that raises the event must use
                // exactly the same spelling; the popup builder gets an empty path and a
                // jackpot-pick initialise command.
                c.AddShowPopupCommandBuilder("ShowBonusGamePopupEvent",
                    new CustomizablePopupCommandBuilder<SimpleFloatingPopup>(
                        string.Empty,
                        new JackpotPickBonusPopupsInitializeCommand<SimpleFloatingPopup>()));
            });

            Configure<BackgroundSoundComponent>(c =>
            {
                // The sound action configuration is the default one; the resource path below
                // points to the slot's sounds object.
                c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
                c.SetResourcePath("slot/sounds/sounds.object");
            });

            Configure<SamuraiHonorReelsActionDataBuilderComponent>(c =>
            {
                // Passes false to the builder's regular-spin-for-autospin setting.
                c.SetRegularSpinConfigForAutoSpin(false);             
            });

            Configure<ReelSoundModelComponent>(c =>
            {
                // Values are looked up by string key, so the keys must match what the sound model
                // expects; two sounds are set to empty strings and the free-spin reel stop uses
                // "spin_stop".
                c.InitData(new Dictionary<string, object>
                {
                    {"ReelSpinsSound", string.Empty},
                    {"DefaultFreeSpinsSoundName", string.Empty},
                    {"ReelFreeSpinsStopSound", "spin_stop"},
                });
            });
            
            Configure<SamuraiHonorGameStateMachineComponent>(c =>
            {
                // Matches the bottom panel, which also has UseLockControlManager set to true
                // earlier in this method.
                c.UseLockControlManager = true;
            });
        }
        
        /// <summary>
        /// Returns a new set on each call; Configure calls it once and passes the result into
        /// WithFeatureSets.
        /// </summary>
        private AnticipationFeatureSet InitializeAnticipationFeatureSet()
        {
            // Anticipation is driven by the configured anticipation rules together with the game
            // field geometry.
            var anticipationFeatureSet = new AnticipationFeatureSet(
                SamuraiHonorConstants.AnticipationConfigs, SamuraiHonorConstants.GameFieldGeometry);
            anticipationFeatureSet.SetAnticipatorPresenters(
                new SamuraiHonorStoppedReelSoundOnStopAnticipatorPresenter(new int[1]));
            // Only the second builder slot is filled, with the aggregate collision data builder;
            // the first argument is null.
            anticipationFeatureSet.ExtendDataBuilder(
                null,
                new AggregateAnticipationCollisionDataBuilder());
            return anticipationFeatureSet;
        }
    }
}
