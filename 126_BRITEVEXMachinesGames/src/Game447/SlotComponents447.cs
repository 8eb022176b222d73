/*
 * Sets up the component list and settings of a five-engine slot machine on top of
 * MultiDefaultSlotWithFeatureManagerComponents. Register lets the base class register its defaults
 * first, then replaces, appends, inserts or removes component types, partly through protected
 * virtual hooks that derived classes can override. Configure also runs the base first, then passes
 * settings into those components: per-engine reel configs, icon comparers, icon replacers, the
 * game state machine factory, popups, segmentation, sounds and the feature sets built by
 * InitializeFeatureSets. Machine-specific values come from RapidChiliConstants and are copied into
 * protected fields in the constructor, so the configuration code reads them from one place.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Games.Game447.Slot;
using BRITEVEX.Machines.Games.Game447.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game447.Slot.BonusHolderPopup;
using BRITEVEX.Machines.Games.Game447.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game447.Slot.FlyIcon;
using BRITEVEX.Machines.Games.Game447.Slot.GameStateMachine;
using BRITEVEX.Machines.Games.Game447.Slot.JackpotPanelAnimation;
using BRITEVEX.Machines.Games.Game447.Slot.RapidFire;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.PopupBuilder;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Components.ViewComponent;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink.Geometry;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink.Shared;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.GameFieldsTranstition.ActiveDetector;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldIconsComponents;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BackgroundSoundComponent = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundComponent; // the machine configures it with a resource path and sound configuration

namespace BRITEVEX.Machines.Games.Game447
{
    using Monosyne;

    /// <summary>
    /// Component setup for this machine. Register and Configure both call their base versions
    /// first, so every Replace, Remove or Configure call here works on what the base class has
    /// already set up.
    /// </summary>
    internal class SlotComponents447 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// FsBonusType and RenvatraFsBonusType are only read when the welcome sound is configured.
        /// Both must name the free-spin bonus types the server reports.
        /// </summary>
        protected string FsBonusType;
        protected string RenvatraFsBonusType;

        /// <summary>
        /// Keys for the personal jackpot component and the jackpot popup builder. Both receive this
        /// same dictionary object, so its entries decide which keys each machine id gets in both
        /// places.
        /// </summary>
        protected Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId;
        /// <summary>
        /// Free-spin bonus type per machine id. The scatter, regular-spin and free-spins animation
        /// components and the extended game state machine all receive this same dictionary.
        /// </summary>
        protected Dictionary<int, string> FsBonusTypeByMachineId;
        /// <summary>
        /// Pick bonus type per machine id. Only BonusHolderComponent receives it, in
        /// ConfigureBonusComponents.
        /// </summary>
        protected Dictionary<int, string> PickBonusTypeByMachineId;

        /// <summary>
        /// Jackpot win animation patterns. The regular-spin and free-spin patterns go to the
        /// jackpot panel feature set, and the bonus pattern goes to BonusHolderComponent.
        /// </summary>
        protected string JackpotWinAnimForRegularSpinPattern;
        protected string JackpotWinAnimForFreeSpinPattern;
        protected string JackpotWinAnimForBonusPattern;

        /// <summary>
        /// Pairs of int keys and strings handed to the start free-spins popup builder in
        /// ConfigureFreeSpinPopups.
        /// </summary>
        protected KeyValuePair<int, string>[] WildCounterByFreeSpinMode;

        /// <summary>
        /// slotContext defaults to null and is passed to the base constructor as it is. The body
        /// only fills the protected fields, and the configuration methods read the fields instead
        /// of the constants directly.
        /// </summary>
        public SlotComponents447(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
            // These two bonus type strings are the only literals among the fields. All the other
            // fields are taken from RapidChiliConstants.
            FsBonusType = "RapidChiliWheel";
            RenvatraFsBonusType = "RapidChiliWheelSlotoquest";
            PersonalJackpotKeysByMachineId = RapidChiliConstants.PersonalJackpotKeysByMachineId;
            FsBonusTypeByMachineId = RapidChiliConstants.FsBonusTypeByMachineId;
            PickBonusTypeByMachineId = RapidChiliConstants.PickBonusTypeByMachineId;
            JackpotWinAnimForRegularSpinPattern = RapidChiliConstants.JackpotWinAnimForRegularSpinPattern;
            JackpotWinAnimForFreeSpinPattern = RapidChiliConstants.JackpotWinAnimForFreeSpinPattern;
            JackpotWinAnimForBonusPattern = RapidChiliConstants.JackpotWinAnimForBonusPattern;
            WildCounterByFreeSpinMode = RapidChiliConstants.WildCounterByFreeSpinMode;
        }
        /// <summary>
        /// Builds the component list. It starts from the base registration, swaps default
        /// components for this machine's own ones and adds extra ones. It ends with the virtual
        /// hooks for X-in-a-row, bonus, sound and free-spin popup components, so a derived class
        /// can change those groups without copying this method.
        /// </summary>
        protected override void Register()
        {
            // Must come first, because the Replace and Remove calls below expect the types they
            // name to be registered by the base class already.
            base.Register();
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(RapidChiliFreeSpinsAnimationComponent), false);
            // A virtual hook, placed between the other replacements, so a derived class can keep
            // or change the bottom panel without touching the rest of the list.
            AddBottomPanelAnimationComponent();
            Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent), false);
            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent), false);
            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(MultiEngineFreespinsBackgroundByFeatureStateComponent), false);
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(CustomFreeSpinsIndicatorWithSingularComponent), false);
            // The game-fields switcher is added next to the background and indicator replacements
            // above.
            Append(typeof(MultiEngineFreeSpinGameFieldsSwitcherComponent));

            Append(typeof(BackgroundSoundComponent));

            // The emotion sounds component is swapped for a postponed variant.
            Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent), false);
            Append(typeof(AnticipationComponent));
            Append(typeof(MultiEngineIconVisibilityHandlerComponent));

            // Unlike most Replace calls here, this one and the bet range replacement below pass
            // true as the third argument.
            Replace(typeof(StubCompositeTotalBetComponent), typeof(CompositeTotalBetComponent), true);
            // Registered under the IFeatureBet interface, so it is found by that contract rather
            // than by its concrete type.
            AppendAs(typeof(ConstantsFeatureBetComponent), typeof(IFeatureBet));

            Append(typeof(PersonalJackpotsComponent));

            Append(typeof(ShowPopupComponent));

            // The minigame component from the base registration is removed, so nothing later in
            // this class can rely on it.
            Remove(typeof(MinigameComponent));
            // Registered as ITotalBetSegmentation. ConfigureSegmentation later sets its feature
            // id.
            AppendAs(typeof(SegmentationTotalBetComponent), typeof(ITotalBetSegmentation));
            Replace(typeof(StubBetRangeComponent), typeof(BetRangeComponent), true);

            // These three calls cover the progressive locker (through a virtual hook), the merits
            // component (resource id 447, set in Configure) and the X-in-a-row popup hook.
            AddSegmentationTotalBetProgressiveLocker();
            Append(typeof(MeritsComponent));
            AddXInARowComponent();

            AddBonusComponents();
            AddSoundsComponents();
            RegisterFSPopupComponents();
        }
        /// <summary>
        /// Registers the locker under IProgressiveLock. ConfigureSegmentation gives it the same
        /// segmentation id that the total bet segmentation component gets.
        /// </summary>
        protected virtual void AddSegmentationTotalBetProgressiveLocker()
        {
            AppendAs(typeof(SegmentationTotalBetProgressiveLockerComponent), typeof(IProgressiveLock));
        }
        protected virtual void AddBottomPanelAnimationComponent()
        {
            // Used by ConfigureBottomPanel. If a derived class removes this replacement, that
            // Configure call has no RapidChiliBottomPanelAnimationComponent to set up.
            Replace(typeof(DefaultBottomPanelComponent), typeof(RapidChiliBottomPanelAnimationComponent), false);
        }
        /// <summary>
        /// Swaps the scatter and regular-spin animations for this machine's versions and adds the
        /// bonus holder as an IFeature. ConfigureBonusComponents then hands all of them the bonus
        /// type dictionaries.
        /// </summary>
        protected virtual void AddBonusComponents()
        {
            Replace(typeof(DataDrivenScatterAnimationComponent), typeof(RapidChiliScatterAnimationComponent), false);
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(RapidChiliRegularSpinAnimationComponent), false);

            AppendAs(typeof(BonusHolderComponent), typeof(IFeature));
        }
        protected virtual void AddSoundsComponents()
        {
            // Its bonus game types are set in ConfigureSoundComponents from FsBonusType and
            // RenvatraFsBonusType.
            Append(typeof(SkippableWelcomeSoundComponent));
        }
        protected virtual void AddXInARowComponent()
        {
            // Puts the X-in-row popup where the N-in-row popup was registered.
            InsertInsteadOf(typeof(MultiEngineNInRowPopupComponent), typeof(MultiEngineXInRowPopupComponent));

            // The multi-engine popup is also given XInRowPopupComponent as an alias.
            SetAliases(typeof(MultiEngineXInRowPopupComponent), typeof(XInRowPopupComponent));
        }
        protected virtual void RegisterFSPopupComponents()
        {
            // Both free-spin popups are inserted in place of the defaults. ConfigureFreeSpinPopups
            // then sets up their builders.
            InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(StartFreeSpinsPopupComponent));
            InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));
        }
        /// <summary>
        /// Applies settings to the registered components. The first block sets up the five engines
        /// (indices 0 to 4), and the virtual Configure hooks called at the end let derived classes
        /// change popups, bonuses, sounds, bottom panel and segmentation.
        /// </summary>
        protected override void Configure()
        {
            base.Configure();

            // InitializeFeatureSets is called here, and its list is turned into an array, so any
            // feature set a derived class adds by overriding it reaches the builder.
            Configure<MultiEngineFeatureBuilderComponent>(c => c.WithFeatureSets(InitializeFeatureSets().ToArray()));

            // One config per engine index 0 to 4, all with the same slot params. Engines 0 and 1
            // get the same pair (0, 0) and the same mapping (1, 50). Engines 2, 3 and 4 take the
            // pairs (0, 5), (3, 0) and (3, 5), and their mappings start at 51, 101 and 151, each
            // 50 above the one before.
            Configure<MultiEngineReelConfigComponent>(c =>
            {
                c.AddEngineConfig(0, 0, 0, RapidChiliConstants.SlotParams,
                    new WinLinesMapping(1, 50));
                c.AddEngineConfig(1, 0, 0, RapidChiliConstants.SlotParams,
                    new WinLinesMapping(1, 50));
                c.AddEngineConfig(2, 0, 5, RapidChiliConstants.SlotParams,
                    new WinLinesMapping(51, 50));
                c.AddEngineConfig(3, 3, 0, RapidChiliConstants.SlotParams,
                    new WinLinesMapping(101, 50));
                c.AddEngineConfig(4, 3, 5, RapidChiliConstants.SlotParams,
                    new WinLinesMapping(151, 50));
            });
            // Each of the five engines gets its own GroupIconComparerFactory instance, all built
            // from the same IconComparerInfos. An engine index left out here would get no comparer
            // factory from this class.
            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(RapidChiliConstants.IconComparerInfos));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(RapidChiliConstants.IconComparerInfos));
                c.SetIconComparerFactory(2, new GroupIconComparerFactory(RapidChiliConstants.IconComparerInfos));
                c.SetIconComparerFactory(3, new GroupIconComparerFactory(RapidChiliConstants.IconComparerInfos));
                c.SetIconComparerFactory(4, new GroupIconComparerFactory(RapidChiliConstants.IconComparerInfos));
            });
            // Same per-engine comparer setup as above, for the animated icon render objects.
            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(RapidChiliConstants.IconComparerInfos));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(RapidChiliConstants.IconComparerInfos));
                c.SetIconComparerFactory(2, new GroupIconComparerFactory(RapidChiliConstants.IconComparerInfos));
                c.SetIconComparerFactory(3, new GroupIconComparerFactory(RapidChiliConstants.IconComparerInfos));
                c.SetIconComparerFactory(4, new GroupIconComparerFactory(RapidChiliConstants.IconComparerInfos));
            });
            Configure<PersonalJackpotsComponent>(c => { c.KeysByMachineId = PersonalJackpotKeysByMachineId; });
            // The background component chooses states by feature state and uses the shared
            // free-spin element state names.
            Configure<MultiEngineFreespinsBackgroundByFeatureStateComponent>(c => { c.SetStates(CommonConstants.FreespinsElementsStateNames); });
            // Uses the default sound action config together with a fixed scene resource path.
            Configure<BackgroundSoundComponent>(c => {
                c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
                c.SetResourcePath("slot/sounds/background/scene.object");
            });
            Configure<DefaultMultiEngineReelEngineComponent>(c =>
            {
                // Which game field counts as active is decided by feature state, the same idea the
                // free-spin background component above uses.
                c.SetActivityDetector(new GameFieldByFeatureStateActiveDetector());
            });
            // The reel engine also gets IMultiEngineSwitcher and MultiEngineReelEngineComponent as
            // aliases.
            SetAliases(typeof(DefaultMultiEngineReelEngineComponent), typeof(IMultiEngineSwitcher), typeof(MultiEngineReelEngineComponent));
            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                // The fake reels configs come from the constants. The alias below makes this
                // enumerator the IMultiEngineIconEnumerator that replaced the default in Register.
                c.Configs = RapidChiliConstants.FakeReelsConfig;
            });
            SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));
            Configure<MultiEngineGameStateMachineWithFeatureManagerComponent>(c =>
            {
                // When game fields switch, two replacers run: random view reels, then no win
                // lines, both over the same fake icon ids and game fields.
                c.IconReplacerOnGameFieldsSwitch = new ComplexIconReplacer(
                    new RandomViewReelsReplacer(RapidChiliConstants.FakeIconsIds, RapidChiliConstants.GameFields),
                    new NoWinLinesIconReplacer(RapidChiliConstants.FakeIconsIds, RapidChiliConstants.GameFields));
                // Starting the slot uses the same two replacers plus a third for wild reels, which
                // takes the free-spin game fields, the fake wild reels mapping and the number 2.
                c.IconReplacerOnStartSlot = new ComplexIconReplacer(
                    new RandomViewReelsReplacer(RapidChiliConstants.FakeIconsIds, RapidChiliConstants.GameFields),
                    new NoWinLinesIconReplacer(RapidChiliConstants.FakeIconsIds, RapidChiliConstants.GameFields),
                    new MultiEngineWithWildReelsIconReplacer(RapidChiliConstants.FsGameFields, RapidChiliConstants.FakeWildReelsMapping, 2));
                // The factory builds the extended state machine from the four values it is given
                // plus FsBonusTypeByMachineId, typed on Networking.Model.SpinResponseEx.
                c.SetStateMachineFunc((game, pulse, requester, provider) =>
                    new RapidChiliExtendedGameStateMachine<Networking.Model.SpinResponseEx>(game, pulse, requester, provider, FsBonusTypeByMachineId));
                c.UseLockControlManager = true;
            });
            Configure<ShowPopupComponent>(c =>
            {
                c.UseGlobalViewContext = true;
                // Binds the event name "ReelsJackpotShowPopupEvent" to a builder that formats with
                // SimpleRangeFormatContainer and looks up keys in the same dictionary the personal
                // jackpot component got above.
                c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent", new PersonalJackpotShowPopupCommandBuilder(
                    new SimpleRangeFormatContainer(),
                    PersonalJackpotKeysByMachineId));
            });
            // ConfigureSegmentation, called at the end of this method, sets these same two values
            // on this component again.
            Configure<SegmentationTotalBetComponent>(c =>
            {
                c.ShouldSendEventImmediately = false;
                c.SetFeaturesIds(new[] { "PROGRESSIVE_FEATURE_447" });
            });
            Configure<MultiEngineIconModelComponent>(c =>
            {
                // The default factory is built with 33 and wrapped in a mapped factory, with
                // IconMapping passed as both mapping arguments.
                c.SetIconModelFactory(new MappedIconModelFactory(new DefaultIconModelFactory(33),
                    RapidChiliConstants.IconMapping, RapidChiliConstants.IconMapping));
            });
            Configure<MeritsComponent>(c =>
            {
                c.MeritsResourceId = 447;
            });

            // These hooks run after all the settings above, so a derived override can change
            // values set earlier in this method.
            ConfigureXInRowPopupComponent();
            ConfigureBonusComponents();
            ConfigureSoundComponents();
            ConfigureBottomPanel();
            ConfigureSegmentation();
            ConfigureFreeSpinPopups();
        }
        protected virtual void ConfigureFreeSpinPopups()
        {
            // The start popup builder wraps the plain start builder and adds the wild counter
            // pairs with false as the last argument. Retriggers use a separate builder with its
            // own resource.
            Configure<StartFreeSpinsPopupComponent>(c =>
            {
                c.SetStartPopupBuilder(new StartFreeSpinWithWildReelsInfoPopupBuilder(
                    new StartFreeSpinPopupBuilder("slot/popups/freespins/start.object"),
                    WildCounterByFreeSpinMode, false));
                c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger.object"));
            });
            Configure<EndFreespinsPopupComponent>(c =>
            {
                // The win and lose builders use the same resource path, so both outcomes show the
                // same popup object, and its values are formatted by the range formatter set
                // below.
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.Formatter = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
            });
        }
        /// <summary>
        /// The total bet segmentation feature id and the locker's ProgressiveBarSegmentationId are
        /// the same string. A derived class that changes one should change the other to match.
        /// </summary>
        protected virtual void ConfigureSegmentation()
        {
            Configure<SegmentationTotalBetComponent>(c =>
            {
                c.ShouldSendEventImmediately = false;
                c.SetFeaturesIds(new[] { "PROGRESSIVE_FEATURE_447" });
            });

            Configure<SegmentationTotalBetProgressiveLockerComponent>(c =>
            {
                c.ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_447";
                c.LockerSettings = new ProgressiveLockerSettings();
                // A new default ProgressiveLockerSettings is created, and the progressive unlocks
                // on touch.
                c.IsProgressiveUnlockOnTouch = true;
            });
        }
        protected virtual void ConfigureBottomPanel()
        {
            Configure<RapidChiliBottomPanelAnimationComponent>(c =>
            {
                // The bottom panel gets its presenters from a feature-bet presenter factory, and
                // uses the lock control manager just as the game state machine does.
                c.PresenterFactory = new RapidChiliFeatureBetBottomPanelPresenterFactory();
                c.UseLockControlManager = true;
            });
        }
        protected virtual void ConfigureSoundComponents()
        {
            Configure<SkippableWelcomeSoundComponent>(c =>
            {
                // Both bonus type fields go into this array. If a derived class sets either field
                // to null, the null is passed on as it is.
                c.SetBonusGameTypes(new[] {
                    FsBonusType,
                    RenvatraFsBonusType });
            });
        }
        protected virtual void ConfigureXInRowPopupComponent()
        {
            Configure<MultiEngineXInRowPopupComponent>(c =>
            {
                // The X-in-row popup does not show during free spins.
                c.ShowDuringFreeSpins = false;
            });
        }
        protected virtual void ConfigureBonusComponents()
        {
            // The three animation components swapped in by AddBonusComponents and Register all get
            // the same FsBonusTypeByMachineId dictionary. The bonus holder instead gets the bonus
            // jackpot pattern and the pick bonus types.
            Configure<RapidChiliScatterAnimationComponent>(c =>
            {
                c.FsBonusTypeByMachineId = FsBonusTypeByMachineId;
            });
            Configure<RapidChiliRegularSpinAnimationComponent>(c =>
            {
                c.FsBonusTypeByMachineId = FsBonusTypeByMachineId;
            });
            Configure<RapidChiliFreeSpinsAnimationComponent>(c =>
            {
                c.FsBonusTypeByMachineId = FsBonusTypeByMachineId;
            });
            Configure<BonusHolderComponent>(c =>
            {
                c.JackpotWinAnimForBonusPattern = JackpotWinAnimForBonusPattern;
                c.PickBonusTypeByMachineId = PickBonusTypeByMachineId;
            });
        }
        /// <summary>
        /// A virtual hook for the last entry in the feature set list. Each call returns a new
        /// instance.
        /// </summary>
        protected virtual FeatureSetBase GetFlyIconAnimationFeature()
        {
            return new RapidChiliFlyIconAnimationFeatureSet();
        }
        /// <summary>
        /// Builds the feature sets in a fixed order: win line combinations, anticipation, rapid
        /// fire icon animation, jackpot panel animation, then the fly icon feature. A new list is
        /// made on each call, so an override can add to or reorder the base result.
        /// </summary>
        protected virtual List<FeatureSetBaseCore> InitializeFeatureSets()
        {
            // The anticipation set is built from configs and geometry, gets an extra predicates
            // aggregator for its data builder, and then gets two presenters: a twink presenter
            // whose name pattern takes format arguments 2 and 3, and a stop sound presenter given
            // the array { 0 }.
            var anticipationFeatureSet = new AnticipationFeatureSet(RapidChiliConstants.AnticipationConfigs,
                RapidChiliConstants.AnticipationGeometryList);
            anticipationFeatureSet.ExtendDataBuilder(new AnticipatorPredicatesAggregator());
            anticipationFeatureSet.SetAnticipatorPresenters(
                new TwinkOnStopAnticipatorReelPresenter("twink_reel_{2}_iconid_{3}"),
                new StoppedOrderReelSoundOnStopAnticipatorPresenter(new[] { 0 }));

            // The win line set gets the constants' WinLinesMapping, null, the array { 1, 2 } and
            // the engine count. The rapid fire set gets the rapid fire icon id, the game fields,
            // the number of reels per field and the two minimum counters for the win animation and
            // its vibration.
            var r = new List<FeatureSetBaseCore> {
                new MultiEngineWinLineCombinationFeatureSet(RapidChiliConstants.WinLinesMapping, null,
                    new[] { 1, 2 }, RapidChiliConstants.EnginesCount),
                anticipationFeatureSet,
                new RapidChiliRapidFireIconAnimationFeatureSet(RapidChiliConstants.RapidFireIconId,
                    RapidChiliConstants.GameFields, RapidChiliConstants.AmountReelsOnGameField,
                    RapidChiliConstants.MinRapidIconCounterForWinAnim, RapidChiliConstants.MinRapidIconCounterForWinAnimVibration),
                new RapidChiliJackpotPanelAnimationFeatureSet(JackpotWinAnimForRegularSpinPattern, JackpotWinAnimForFreeSpinPattern),
                GetFlyIconAnimationFeature()
            };

            return r;
        }
    }
}
