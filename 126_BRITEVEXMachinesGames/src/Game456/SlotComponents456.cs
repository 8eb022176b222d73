/*
 * Builds the component set for a multi-engine slot machine with a feature manager, on top of the
 * base class's defaults. The constructor copies shared lookup tables and settings from
 * AmazeMeConstants into protected fields. Register then swaps, inserts, appends and aliases
 * component types. Configure then sets properties on those components, and several of its lambdas
 * read the copied fields. Both methods call a virtual hook at their end, AddBonusComponents and
 * ConfigureBonusComponents, so a subclass can rewire the bonus game in both places without
 * touching the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Games.Game456.Slot;
using BRITEVEX.Machines.Games.Game456.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game456.Slot.AmazeTransition;
using BRITEVEX.Machines.Games.Game456.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game456.Slot.FakeReels;
using BRITEVEX.Machines.Games.Game456.Slot.Wild;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.Utils.Data;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.MultiEngineRenderObject.MachineState;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Interface;
using BRITEVEX.TextValueFormatter.Contracts;
using BackgroundSoundComponent = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundComponent; // the machine configures it with a resource path and sound configuration

namespace BRITEVEX.Machines.Games.Game456
{
    /// <summary>
    /// Its protected fields and virtual bonus hooks let subclasses change tables and bonus wiring
    /// while keeping the rest of the registration and configuration.
    /// </summary>
    internal class SlotComponents456 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// These collection fields hold references to the AmazeMeConstants instances, not copies,
        /// so any change made through a field is also seen through the constant.
        /// </summary>
        protected Dictionary<int, string> BonusTypeByMachineId;
        protected Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId;
        protected IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfiguration;
        protected Dictionary<int, string> FsModeMapping;
        protected Dictionary<int, List<int>> LowIconsByAmazeIconsMapping;
        protected Dictionary<int, List<int>> AmazeIconsByReelMapping;
        protected List<int> SingleViewReelIconsIds;
        protected GroupsIconComparerInfo[] IconComparerInfos;

        /// <summary>
        /// Passed to MultiEngineIconModelComponent in Configure.
        /// </summary>
        protected int MaxIconCount;

        /// <summary>
        /// Only fills fields; component registration and configuration happen in the Register and
        /// Configure overrides.
        /// </summary>
        public SlotComponents456(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
            BonusTypeByMachineId = AmazeMeConstants.BonusTypeByMachineId;
            PersonalJackpotKeysByMachineId = AmazeMeConstants.PersonalJackpotKeysByMachineId;
            AnticipationConfiguration = AmazeMeConstants.AnticipationConfiguration;
            FsModeMapping = AmazeMeConstants.FsModeMapping;
            LowIconsByAmazeIconsMapping = AmazeMeConstants.LowIconsByAmazeIconsMapping;
            AmazeIconsByReelMapping = AmazeMeConstants.AmazeIconsByReelMapping;
            SingleViewReelIconsIds = AmazeMeConstants.SingleViewReelIconsIds;
            IconComparerInfos = AmazeMeConstants.IconComparerInfos;

            // Read inside a Configure lambda, so the value used is whatever the field holds when
            // that lambda runs.
            MaxIconCount = 33;
        }

        protected override void Register()
        {
            // The base set goes in first so the replacements, insertions and removals below act on
            // its registrations.
            base.Register();

            // Puts the X-in-row popup where the N-in-row popup was registered.
            InsertInsteadOf(typeof(MultiEngineNInRowPopupComponent), typeof(MultiEngineXInRowPopupComponent)); 
             
            // Lets lookups by XInRowPopupComponent resolve to the multi-engine popup configured
            // further down.
            SetAliases(typeof(MultiEngineXInRowPopupComponent), new[] {typeof(XInRowPopupComponent)});
            
            Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent));
            
            //FakeReels
            SetAliases(typeof(MultiEngineIconEnumeratorComponent), new[] { typeof(IMultiEngineIconEnumerator) });

            // AmazeMeBottomPanelComponent gets its presenter factory and lock-control flags in
            // Configure.
            Replace(typeof(DefaultBottomPanelComponent), typeof(AmazeMeBottomPanelComponent));
            
            // The alias set just above belongs to the replaced type, so it is set again on the
            // fake reels enumerator to keep IMultiEngineIconEnumerator resolving to the component
            // in use.
            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent));
            SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), new[] { typeof(IMultiEngineIconEnumerator) });
            //End 

            Append(typeof(WelcomeSoundComponent));
            // Resolves to the Sounds.BackgroundSound type through the using alias; Configure gives
            // it a sound config and resource path.
            Append(typeof(BackgroundSoundComponent));

            // Swaps the default emotion sounds component for the postponed custom emotion sounds
            // variant.
            Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent));

            // The V3 background receives the common free-spins element state names in Configure.
            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(MultiEngineFreespinsBackgroundComponentV3));

            // The start popup is inserted in place of the default and the end popup replaces its
            // counterpart; Configure gives them a show predicate and popup builders.
            InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(StartFreeSpinsPopupComponent));
            Replace(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));
            
            // Both animation replacements keep the data-driven slots but use the game's own
            // components; the free-spins one gets FsModeMapping later.
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(AmazeMeFreeSpinsAnimationComponent));
            Replace(typeof(DataDrivenScatterAnimationComponent), typeof(AmazeMeScatterAnimationComponent));

            // Anticipation is added before the bonus hook runs, so subclasses overriding
            // AddBonusComponents keep it.
            Append(typeof(AnticipationComponent));
            AddBonusComponents();
            
            // Swaps the stub total-bet component for the real composite one.
            Replace(typeof(StubCompositeTotalBetComponent), typeof(CompositeTotalBetComponent), true);

            // AppendAs registers the component under IFeatureBet as well as its own type.
            AppendAs(typeof(ConstantsFeatureBetComponent),typeof(IFeatureBet));

            // The jackpots component and its panel manager are configured together in Configure
            // with keys by machine id and a handled topic.
            Append(typeof(PersonalJackpotsComponent));
            Append(typeof(PersonalJackpotPanelManagerComponent));
        }

        /// <summary>
        /// Order matters: the existing IIgnoreBonusGame registration is removed before
        /// StartExternalBonusGameComponent is aliased to that interface, so the new component takes
        /// over that role.
        /// </summary>
        protected virtual void AddBonusComponents()
        {
            // Swaps the regular-spin animation together with the bonus wiring, so overriding this
            // hook also decides that replacement.
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(AmazeMeRegularSpinAnimationComponent));
            
            // Two detectors are registered under IBonusGameDetector: this slot-start one and the
            // remote one below.
            AppendAs(typeof(BonusGameSlotStartDetectorComponent), typeof(IBonusGameDetector));

            Remove(typeof(IIgnoreBonusGame));

            // One component serves both as IIgnoreBonusGame and IStartBonusGameHandler.
            Append(typeof(StartExternalBonusGameComponent));
            SetAliases(typeof(StartExternalBonusGameComponent), new[] { typeof(IIgnoreBonusGame), typeof(IStartBonusGameHandler) });

            AppendAs(typeof(RemoteBonusGameDetectorComponent), typeof(IBonusGameDetector));

            AppendAs(typeof(BonusGameCoinsRewardComponent), typeof(IBonusGameReward));

            AppendAs(typeof(BonusGameStorageComponent), typeof(IBonusGameStorage));

            // The bonus game manager joins the feature list through IFeature.
            AppendAs(typeof(BonusGameManagerComponent), typeof(IFeature));
        }

        /// <summary>
        /// Runs the base configuration first, then overrides or adds settings;
        /// ConfigureBonusComponents runs last.
        /// </summary>
        protected override void Configure()
        {
            base.Configure();

            Configure<MultiEngineGameStateMachineWithFeatureManagerComponent>(c =>
            {
                // The bottom panel below uses the same pair of lock-control flags.
                c.UseLockControlManager = true;
                c.SafeUnlockControlManager = true;
            });

            Configure<PersonalJackpotsComponent>(c => { c.KeysByMachineId = PersonalJackpotKeysByMachineId; });
            Configure<PersonalJackpotPanelManagerComponent>(c =>
            {
                // The panel manager handles only the bonus game topic.
                c.HandleTopics = new[] { "BRITEVEX.BonusGame" };
            });

            Configure<MultiEngineFreespinsBackgroundComponentV3>(c => { c.SetStates(CommonConstants.FreespinsElementsStateNames); });

            Configure<AmazeMeBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new AmazeMeBottomPanelPresenterFactory();
                c.UseLockControlManager = true;
                c.SafeUnlockControlManager = true;
            });

            Configure<BackgroundSoundComponent>(c =>
            {
                // Default sound action config plus a scene resource path.
                c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
                c.SetResourcePath("slot/sounds/background/scene.object");
            });

            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                // One game field, index 0, with five reels; AnticipationConfiguration supplies the
                // anticipation rules for it.
                var anticipationFeatureSet = new AnticipationFeatureSet(AnticipationConfiguration, new List<GameFieldGeometryModel>()
                {
                    new GameFieldGeometryModel()
                    {
                        GameFieldIndex = 0,
                        ReelsAmount = 5,
                    }
                });

                // The presenter's array has five entries, the same count as ReelsAmount above.
                anticipationFeatureSet.SetAnticipatorPresenters(new IAnticipatorPresenter[]
                {
                    new StoppedOrderReelSoundOnStopAnticipatorPresenter(new[] {0,0,0,0,0}, true),
                });
                
                // Four feature sets: win lines, wild, the transition driven by the three mapping
                // fields, and anticipation.
                c.WithFeatureSets(
                    new MultiEngineWinLineCombinationFeatureSet(AmazeMeConstants.WinLinesMapping,
                        new AdditionalGeneralWinIconsProvider(Array.Empty<int>(), new[] {0}),
                        new[] {0}, 0),
                    new AmazeMeWildFeatureSet(),
                    new AmazeTransitionFeatureSet(FsModeMapping, LowIconsByAmazeIconsMapping, AmazeIconsByReelMapping),
                    anticipationFeatureSet
                );
            });

            Configure<MultiEngineReelsActionDataBuilderComponent>(c =>
            {
                // Lets reel acceleration follow the anticipation parameters from the feature set
                // above.
                c.IsNeedToHandleReelsAccelerationByAnticipationParams = true;
            });

            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // Registers engine 0 with the slot params and the first win-lines entry; First()
                // throws if WinLinesMapping is empty.
                c.AddEngineConfig(0, 0, 0, AmazeMeConstants.SlotParams, AmazeMeConstants.WinLinesMapping.First());
            });

            Configure<MultiEngineXInRowPopupComponent>(c =>
            {
                // The popup never shows in free spins or on big wins, and icon 13 never triggers
                // it.
                c.ShowDuringFreeSpins = false;
                c.ShowOnBigWins = false;
                c.DontShowForIcons = new[] { 13 };
            });

            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                // A single fake reels config for NORMAL_MODE, with inverted reel order and the
                // single-view reel icon ids; selector is passed as null.
                c.Configs = new IFakeReelsConfig[]
                {
                    new FakeReelsConfig(
                        new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                        new DefaultRulesConfigProvider(), new DefaultReelSetBuilder(),
                        new DefaultRulesChainBuilder(), ReelsModeType.NORMAL_MODE,
                        new AmazeMeIconEnumeratorProvider(SingleViewReelIconsIds),
                        selector: null)
                };
            });

            Configure<StartFreeSpinsPopupComponent>(c =>
            {
                // The popup is skipped when the next spin will be the first free spin:
                // NextSpinWillBeFirstFreeSpin true makes the predicate false.
                c.SetShowPopupPredicate(current => !current.Spin.NextSpinWillBeFirstFreeSpin);
            });

            Configure<EndFreespinsPopupComponent>(c =>
            {
                // Win and lose builders share one resource path, so both outcomes use the same
                // popup scene.
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                // The win shown includes the initial amount, formatted by
                // SimpleDigitRangeFormatter.
                c.WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateWithInitialAmount;
                c.SetWinValueFormatter(new SimpleDigitRangeFormatter());
            });

            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                // The icon and animated icon render components each get their own factory for
                // index 0, built from the same IconComparerInfos.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(IconComparerInfos));
            });
            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(IconComparerInfos));
            });

            // Uses the same mapping passed to AmazeTransitionFeatureSet, so animation and
            // transition agree on free-spins modes.
            Configure<AmazeMeFreeSpinsAnimationComponent>(c => { c.FsModeMapping = FsModeMapping; });

            Configure<MultiEngineIconModelComponent>(c =>
            {
                c.MaxIconCount = MaxIconCount;
            });

            ConfigureBonusComponents();
        }

        /// <summary>
        /// Virtual so a subclass can change bonus settings together with AddBonusComponents.
        /// </summary>
        protected virtual void ConfigureBonusComponents()
        {
            Configure<BonusGameSlotStartDetectorComponent>(c =>
            {
                // Detects only the named bonus type, and only when started from another machine.
                c.SetBonusGameTypes(new[] { "AmazeMeDice" });
                c.SetSlotStartType(SlotStartDetectorType.AnotherMachine);
            });
            
            Configure<StartExternalBonusGameComponent>(c =>
            {
                // Starts the external bonus through the bonus manager and resumes it when a bonus
                // is recovered.
                c.UseBonusManager = true;
                c.ResumeOnBonusRecovery = true;
            });

            // Bonuses are not started by GUID even when one is available.
            Configure<BonusGameManagerComponent>(c => { c.StartBonusByGuidIfPossible = false; });
        }
    }
}
