/*
 * Builds the component set for game 531 on top of the multi-engine MAAS slot with feature manager.
 * Register takes the base component list, then replaces, removes, inserts and appends components,
 * mostly SuperBucks bonus-game, free-spin and personal-jackpot pieces, and binds some of them to
 * role interfaces through AppendAs and SetAliases. Configure applies the base configuration and
 * then sets options on individual components, taking most values from the injected
 * ISlotsComponents531Configuration. Several Configure<T> calls target types that only Register
 * adds, so a type renamed or dropped in one method has to change in the other too.
 */
using ArtEngine.Base.ArtEngine.Loader;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Utils;
using BRITEVEX.MAAS.Machines.Components;
using BRITEVEX.MAAS.Machines.Games.Game531.Slot.AnimationComponents;
using BRITEVEX.MAAS.Machines.Games.Game531.Slot.BonusGame;
using BRITEVEX.MAAS.Machines.Games.Game531.Slot.BottomPanel;
using BRITEVEX.MAAS.Machines.Games.Game531.Slot.ExtraFreeSpins;
using BRITEVEX.MAAS.Machines.Games.Game531.Slot.FreeSpins;
using BRITEVEX.MAAS.Machines.Games.Game531.Slot.FreeSpinsPopup;
using BRITEVEX.MAAS.Machines.Games.Game531.Slot.MultiEngine;

namespace BRITEVEX.MAAS.Machines.Games.Game531
{
    public class SlotComponents531 : MaasMultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Set once in the constructor and read only in Configure, where it supplies slot
        /// parameters, win-line mappings, fake reel configs, icon comparer data and jackpot keys,
        /// and is handed whole to two SetConfig calls.
        /// </summary>
        private readonly ISlotsComponents531Configuration _configuration;

        /// <summary>
        /// The first three arguments go straight to the base class, and the configuration is kept
        /// for Configure.
        /// </summary>
        public SlotComponents531(
            ConfigLoader streamJson,
            ComponentFactory controllerContext,
            SlotContext slotContext,
            ISlotsComponents531Configuration configuration)
            : base(streamJson, controllerContext, slotContext)
        {
            _configuration = configuration;
        }

        protected override void Register()
        {
            // The base set is registered first, and each call below then edits that set in order.
            base.Register();

            Replace(typeof(MultiEngineLineModelComponent), typeof(MultiEngineNoWinLinesLineModelComponent), true);
            Replace(typeof(StubCompositeTotalBetComponent), typeof(CompositeTotalBetComponent), true);
            AppendAs(typeof(ConstantsFeatureBetComponent), typeof(IFeatureBet));

            // The fake-reels enumerator takes the multi-engine enumerator's place and is then
            // aliased to IMultiEngineIconEnumerator explicitly. Configure later gives it its reel
            // configs.
            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent), false);
            SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), new[] { typeof(IMultiEngineIconEnumerator) });

            // SuperBucks
            Remove(typeof(IIgnoreBonusGame));
            // IIgnoreBonusGame has just been removed and the SuperBucks switch is appended in the
            // StartExternalBonusGameComponent slot. The next line aliases that slot to
            // IIgnoreBonusGame and IStartBonusGameHandler, so the switch now serves both roles.
            AppendAs(typeof(SuperBucksBonusGameSwitch), typeof(StartExternalBonusGameComponent));
            SetAliases(typeof(StartExternalBonusGameComponent), new[] { typeof(IIgnoreBonusGame), typeof(IStartBonusGameHandler) });
            AppendAs(typeof(BonusGameStorageComponent), typeof(IBonusGameStorage));
            AppendAs(typeof(BonusGameManagerComponent), typeof(IFeature));
            // Two detectors, remote and slot-start, are appended under the same IBonusGameDetector
            // role.
            AppendAs(typeof(RemoteBonusGameDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(BonusGameSlotStartDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(BonusGameFreeSpinsRewardComponent), typeof(IBonusGameReward));
            // The default start popup is removed and nothing replaces it, while the end popup is
            // swapped in place for the SuperBucks one configured below.
            Remove(typeof(DefaultStartFreespinPopupComponent));
            InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(SuperBucksEndFreespinsPopupComponent));
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(SuperBucksFreeSpinsIndicatorComponent), false);
            Append(typeof(SuperBucksFreeSpinsMultiplierIndicator));
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(SuperBucksDataDrivenFreeSpinsAnimationComponent), false);
            Append(typeof(SuperBucksFreeSpinsSessionsIndicatorComponent));

            // The SuperBucks state machine takes the base state machine's place, and Configure
            // sets its lock-control and multisession flags.
            Replace(typeof(MaasMultiEngineGameStateMachineWithFeatureManagerComponent),
                typeof(SuperBucksMaasMultiEngineGameStateMachineWithFeatureManagerComponent), false);
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(SuperBucksDataDrivenRegularSpinAnimationComponent), false);
            
            Append(typeof(PersonalJackpotsComponent));
            Append(typeof(SuperBucksPersonalJackpotPopupAnimationComponent));
        }

        protected override void Configure()
        {
            // The base configuration runs first, so the settings below are applied on top of it
            // for the same components.
            base.Configure();

            // REQUEST
            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // A single engine is set up at index 0 using only the first win-line mapping, so
                // WinLinesMapping must hold an entry at index 0.
                c.AddEngineConfig(0, 0, 0, _configuration.SlotParams, _configuration.WinLinesMapping[0]);
            });

            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                // Analyzers
                c.WithFeatureSets(
                    new MultiEngineWinLineV2CombinationFeatureSet(_configuration.WinLinesMapping, 0, 0.8, null, null, 1, null, null, false, null),
                    new SuperBucksExtraFreeSpinsFeatureSet(_configuration)
                );

                // The event names are plain strings, so the compiler will not catch a renamed
                // event.
                c.WithAnalyzeOnEvents(new[]
                {
                    "RebuildAllFeatures",
                    "MaasRouteChangedEventId",
                    "MakeRequestExitedEvent",
                });
            });

            Configure<SuperBucksMaasMultiEngineGameStateMachineWithFeatureManagerComponent>(c =>
            {
                c.UseLockControlManager = true;
                c.NeedCheckMultisession = false;
            });

            Configure<FaceliftBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new SuperBucksFeatureBetFaceliftBottomPanelPresenteryFactory();
            });

            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                c.Configs = _configuration.FakeReelsConfigs;
            });

            Configure<BonusGameManagerComponent>(c =>
            {
                c.StartBonusGameAfterLastEnd = false;
            });

            Configure<SuperBucksBonusGameSwitch>(c =>
            {
                c.UseBonusManager = true;
                c.ResumeOnBonusRecovery = true;

                // Receives the whole configuration object, as the free-spins animation component
                // below does.
                c.SetConfig(_configuration);
            });

            Configure<DataDrivenBonusAnimationComponent>(c =>
            {
                c.ShouldPlayAnimationsBeforeFreeSpins = false;
            });

            Configure<SuperBucksEndFreespinsPopupComponent>(c =>
            {
                // The win and lose endings are built from the same popup object path. The amount
                // shown comes from CalculateWithInitialAmount.
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateWithInitialAmount;
            });

            Configure<MultiEngineFreeSpinsBackgroundComponent>(c =>
            {
                c.AnimateFsToRegular = true;
            });

            Configure<SuperBucksDataDrivenFreeSpinsAnimationComponent>(c =>
            {
                c.SetConfig(_configuration);
            });

            Configure<SuperBucksDataDrivenRegularSpinAnimationComponent>(c =>
            {
                c.PlayGeneralWinLinesAfterBonus = false;
            });

            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                // Engine 0 gets a group comparer factory built from IconComparerInfos. The
                // animated icon renderer below gets its own factory instance built from the same
                // data.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(_configuration.IconComparerInfos));
            });

            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(_configuration.IconComparerInfos));
            });

            Configure<PersonalJackpotsComponent>(c =>
            {
                // The keys come from the configuration's per-machine map, and indexing starts at 1
                // rather than 0.
                c.KeysByMachineId = _configuration.PersonalJackpotKeysByMachineId;
                c.StartIndex = 1;
            });
        }
    }
}
