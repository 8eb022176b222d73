/*
 * Builds the component set for one slot game. It starts from the multi-engine feature-manager
 * slot's base set, then swaps, adds, removes and aliases component types in Register, and finally
 * sets up the chosen components in Configure. Configure targets several types that exist only
 * because of Register, such as Episodes2BottomPanelComponent and BoosterComponent, so those
 * registrations must already be in place. Most settings come from the injected
 * ISlotComponents516Configuration, which many components receive whole through SetConfig. Booster
 * detectors are built as new BoosterDetector instances from the configured progress id and booster
 * ids wherever a component needs one.
 */
using System.Collections.Generic;
using Monosyne;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Games.Game457.Slot.Animations;
using BRITEVEX.Machines.Games.Game486.Slot.MysteryWinShowPopup;
using BRITEVEX.Machines.Games.Game503.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game516.Bonus;
using BRITEVEX.Machines.Games.Game516.Slot.Animations;
using BRITEVEX.Machines.Games.Game516.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game516.Slot.Boosters;
using BRITEVEX.Machines.Games.Game516.Slot.FakeReels;
using BRITEVEX.Machines.Games.Game516.Slot.FreeSpinMultiplierFeatureSet;
using BRITEVEX.Machines.Games.Game516.Slot.FreeSpinPopup;
using BRITEVEX.Machines.Games.Game516.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game516.Slot.GameStateMachine;
using BRITEVEX.Machines.Games.Game516.Slot.MultiEngine;
using BRITEVEX.Machines.Games.Game516.Slot.ReelActions;
using BRITEVEX.Machines.Games.Game516.Slot.ReelConfigComponent;
using BRITEVEX.Machines.Games.Game516.Slot.TopPanelAvgBet;
using BRITEVEX.Machines.Games.Game516.Slot.ViewReels;
using BRITEVEX.Machines.Games.Game516.Slot.WinLines;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Renvatra.Games.Game516.Slot.Watermarks;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Components.Stories;
using BRITEVEX.Machines.Slots.Games.Common.Booster;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.Popups;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.SlotoStories;
using BRITEVEX.Machines.Slots.Games.Common.JackpotPickBonusGamePopups;
using BRITEVEX.Machines.Slots.Games.Common.Popups;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Shared;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Games.Game516
{
    /// <summary>
    /// Works only through the base class's registration helpers (Append, Replace, AppendAs, Remove,
    /// SetAliases) and Configure&lt;T&gt; callbacks, and keeps little state of its own.
    /// </summary>
    public class SlotComponents516 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Protected and not readonly, so a derived class can assign another value after this
        /// constructor runs. The value is read inside the MeritsComponent configuration lambda in
        /// Configure.
        /// </summary>
        protected int MeritsResourceId;

        /// <summary>
        /// Single source for booster ids, popup paths, icon mappings, reel parameters and text
        /// patterns used throughout Configure; many components get this same instance.
        /// </summary>
        private readonly ISlotComponents516Configuration _configuration;

        public SlotComponents516(ComponentFactory controllerContext, BRITEVEX.Machines.Slots.Components.Infra.SlotContext slotContext, ISlotComponents516Configuration configuration)
            : base(controllerContext, slotContext)
        {
            _configuration = configuration;
            // Default merits resource id, later passed unchanged to
            // MeritsComponent.MeritsResourceId.
            MeritsResourceId = 457;
        }

        protected override void Register()
        {
            // Base registrations run first, so every Replace and Remove below acts on the
            // inherited set.
            base.Register();
            Append(typeof(Episodes2LogoComponent));
            Append(typeof(BoosterComponent));
            Replace(typeof(EndFreespinPopupComponent), typeof(HighLifeMysteryEndFreeSpinsPopupComponent), false);
            Replace(typeof(DefaultStartFreespinPopupComponent), typeof(HighLifeMysteryStartFreeSpinsPopupComponent), false);
            Append(typeof(WelcomeSoundComponent));
            Replace(typeof(MultiEngineLineModelComponent), typeof(BRITEVEX.Machines.Games.Game516.Slot.Episodes2LineModel.Episodes2LineModelComponent), true);
            Append(typeof(MeritsComponent));
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(RobinHoodFreeSpinsAnimationComponent), true);
            Replace(typeof(BetModeSwitcherComponent), typeof(BoosterBetModeSwitherComponent), false);
            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(Episodes2FakeReelsIconEnumeratorComponent), false);
            // Lets the replacement enumerator also be resolved through the
            // IMultiEngineIconEnumerator contract.
            SetAliases(typeof(Episodes2FakeReelsIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));
            Append(typeof(FortuneReelModeViewReelProviderComponent));
            Append(typeof(Episode2ReelFortuneModeComponent));
            Replace(typeof(DefaultBottomPanelComponent), typeof(Episodes2BottomPanelComponent), false);
            Replace(typeof(StubBetRangeComponent), typeof(BetRangeComponent), true);
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(Episodes2FreeSpinsIndicatorComponent), false);
            Append(typeof(HighLifeMysteryBonusGamePopupHandler));
            // Clears whatever the base registered under IIgnoreBonusGame before the next line
            // registers StartExternalBonusGameComponent as that contract. Doing the removal first
            // keeps the new entry from being removed with the inherited ones.
            Remove(typeof(IIgnoreBonusGame));
            AppendAs(typeof(StartExternalBonusGameComponent), typeof(IIgnoreBonusGame));
            // Two detectors share the IBonusGameDetector contract: the proxy component here and
            // the remote detector on the next line.
            AppendAs(typeof(Episodes2BonusGameProxyComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(RemoteBonusGameDetectorComponent), typeof(IBonusGameDetector));
            // Free-spin and coin rewards are both registered under IBonusGameReward, so both are
            // available wherever that contract is requested.
            AppendAs(typeof(BRITEVEX.Machines.Slots.Components.BonusGame.Rewards.BonusGameFreeSpinsRewardComponent), typeof(IBonusGameReward));
            AppendAs(typeof(BonusGameCoinsRewardComponent), typeof(IBonusGameReward));
            AppendAs(typeof(BRITEVEX.Machines.Slots.Components.BonusGame.BonusGameStorageComponent), typeof(IBonusGameStorage));
            // The bonus game manager is registered under the general IFeature contract rather than
            // its own type.
            AppendAs(typeof(BRITEVEX.Machines.Slots.Components.BonusGame.BonusGameManagerComponent), typeof(IFeature));
            Replace(typeof(MultiEngineReelConfigComponent), typeof(Episodes2ReelConfigComponent), true);
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(Episodes2RegularSpinAnimationComponent), false);
            Replace(typeof(DataDrivenBonusAnimationComponent), typeof(Episodes2BonusAnimationComponent), false);
            Replace(typeof(DataDrivenScatterAnimationComponent), typeof(Episodes2ScatterAnimationComponent), false);
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(Episodes2FreeSpinsAnimationComponent), false);
            Append(typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent));
            Append(typeof(AutoSpinsBackgroundSoundWithStatesComponent));
            Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent), false);
            Replace(typeof(ReelsActionDataBuilderComponent), typeof(Episodes2ReelActionDataBuilderComponent), false);
            Replace(typeof(ReelsActionSourceComponent), typeof(NoBlinkReelsActionSourceComponent), false);
            Append(typeof(SlotoStoriesIconWatermarksUpdater));
            Append(typeof(IconWatermarksErrorHandlerComponent));
            // The replacement state machine is the one given a state-machine factory in Configure.
            Replace(typeof(MultiEngineGameStateMachineWithFeatureManagerComponent), typeof(Episodes2GameStateMachineComponent), false);
            Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent), false);
            Append(typeof(TopPanelAvgBetIndicationComponent));
            Append(typeof(StoriesPanelComponent));
            Append(typeof(StoriesCutSceneComponent));
        }

        protected override void Configure()
        {
            // Runs the base configuration first, so the settings below are applied after it and
            // override any that touch the same properties.
            base.Configure();
            // The bet-mode switcher gets one detector that watches the progress id against the
            // full BoostersIds set, not one detector per booster.
            Configure<BoosterBetModeSwitherComponent>(c => c.SetBoosterDetectors(new IBoosterDetector[] { new BoosterDetector(_configuration.BoosterProgressId, _configuration.BoostersIds) }));
            Configure<SlotActivitiesNotificationComponent>(c => c.SetPredicateForCondition("AreRespinsActive", new BoosterSpinActivePredicate(new IBoosterDetector[] { new BoosterDetector(_configuration.BoosterProgressId, _configuration.BoostersIds) })));
            Configure<SlotActivitiesNotificationComponent>(c => c.SetPredicateForCondition("AreRespinsActive", new BoosterSpinActivePredicate(new IBoosterDetector[] { new BoosterDetector(_configuration.BoosterProgressId, _configuration.BoostersIds) })));
            Configure<Episodes2BottomPanelComponent>(c => {
                // The lambda reads c.StartGameResponse each time the factory calls it, so the
                // presenter sees the response current at that moment rather than the value at
                // configuration time.
                c.PresenterFactory = new GetMeAStoryBottomPanelPresentoryFactory(new BoosterDetector(_configuration.BoosterProgressId, _configuration.BoostersIds), () => c.StartGameResponse);
                // UseLockControlManager and SetConfig are applied to the same bottom panel
                // instance that owns the presenter factory above.
                c.UseLockControlManager = true;
                c.SetConfig(_configuration);
            });
            Configure<Episodes2LogoComponent>(c => c.SetConfig(_configuration));
            Configure<BoosterComponent>(c =>
            {
                // Both boosters share BoosterProgressId, but each detector is given only its own
                // booster id. Only the wild-multipliers booster is created with isXWildCounter set
                // to true.
                c.Configure(new IBooster[]
                {
                    new Episodes2Booster(_configuration.WildAddedBoosterId, _configuration.BoosterProgressId, new BoosterDetector(_configuration.BoosterProgressId, _configuration.WildAddedBoosterId), _configuration.PathToStartBoosterPopup, _configuration.PathToIntroAnimation, null, isXWildCounter: false),
                    new Episodes2Booster(_configuration.WildMultipliersBoosterId, _configuration.BoosterProgressId, new BoosterDetector(_configuration.BoosterProgressId, _configuration.WildMultipliersBoosterId), _configuration.PathToStartBoosterPopup, _configuration.PathToIntroAnimation, null, isXWildCounter: true)
                });
            });
            // The bonus game popup handler receives the whole configuration.
            Configure<HighLifeMysteryBonusGamePopupHandler>(c => c.SetConfig(_configuration));
            Configure<HighLifeMysteryStartFreeSpinsPopupComponent>(c =>
            {
                // Besides the shared configuration, the start popup gets the multiplier text
                // pattern and separate paths for the normal and super retrigger popups.
                c.SetConfig(_configuration);
                c.WithMultiplierText = true;
                c.SetPopupMultiplierTextPattern(_configuration.RegularPopupTxtPattern);
                c.SetRetriggerPopupsPath(_configuration.FreeSpinsRetriggerPopupPath, _configuration.FreeSpinsSuperRetriggerPopupPath);
            });
            Configure<HighLifeMysteryEndFreeSpinsPopupComponent>(c =>
            {
                c.SetConfig(_configuration);
                // End-of-free-spins amounts are formatted through a range formatter built from the
                // simple preset.
                c.Formatter = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
            });
            // Appends ShowPopupComponent and configures it in one step. Each event id is mapped to
            // a builder that loads a popup object from a path and runs the default initialize
            // command on it.
            Append<ShowPopupComponent>(c =>
            {
                // The free-spin counter popup uses an event id and a path taken from
                // configuration.
                c.AddShowPopupCommandBuilder(_configuration.ShowFsCounterEventId, new CustomizablePopupCommandBuilder<FortuneReelCounterFloatingPopup>(_configuration.FsCounterPath, new DefaultShowPopupInitializeCommand<FortuneReelCounterFloatingPopup>()));
                // The mystery popup uses a fixed event name and a fixed object path instead of
                // configuration values.
                c.AddShowPopupCommandBuilder("ShowMysteryDialogEvent", new CustomizablePopupCommandBuilder<HighLifeDiamondsMysteryPopup>("slot/popups/freespinsWin/win_mystery.object", new DefaultShowPopupInitializeCommand<HighLifeDiamondsMysteryPopup>()));
            });
            // Copies the field at the time this lambda runs, so a derived class's assignment to
            // MeritsResourceId takes effect here.
            Configure<MeritsComponent>(c => c.MeritsResourceId = MeritsResourceId);
            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                // Supplies two feature sets: win lines built from the configured mapping, and a
                // free-spin multiplier set given two index lists, {0, 2} and {1, 3}.
                c.WithFeatureSets(new FeatureSetBaseCore[]
                {
                    new Episodes2WinLinesFeaturesSet(_configuration.WinLinesMapping, _configuration, new DefaultIconsProvider(new[] { 2 }), winLineTypeIndex: new[] { 2 }, groupIndex: 1),
                    new Episodes2FreeSpinMultiplierFeatureSet(new List<int> { 0, 2 }, new List<int> { 1, 3 })
                });
            });
            Configure<Episodes2GameStateMachineComponent>(c =>
            {
                // Turns on the multisession check for the replacement state machine.
                c.NeedCheckMultisession = true;
                // Each time the component calls this factory, a new IdleToBeginFsGameStateMachine
                // typed on SpinResponseEx is built from the four supplied arguments.
                c.SetStateMachineFunc(
                                      (game, pulse, requester, provider) =>
                                          new IdleToBeginFsGameStateMachine<SpinResponseEx>(game, pulse, requester, provider));
            });
            // Registers one engine config that combines the configured SlotParams with a
            // WinLinesMapping built from the literals 1 and 60.
            Configure<Episodes2ReelConfigComponent>(c => c.AddEngineConfig(0, 0, 0, _configuration.SlotParams, new WinLinesMapping(1, 60)));
            Configure<Episodes2FakeReelsIconEnumeratorComponent>(c =>
            {
                c.SetConfig(_configuration);
                // The enumerator gets the whole configuration and, separately, the fake-reel
                // configs from it.
                c.Configs = _configuration.FakeReelsConfig;
            });
            Configure<FortuneReelModeViewReelProviderComponent>(c =>
            {
                // Restricts the view reel provider to fortune mode; reel views come from a
                // provider built on the tall-icon mapping.
                c.UseOnlyFortuneMode = true;
                c.SetModeViewReelProvider(new FortuneReelModeViewReelProvider(_configuration.TallIconsMapping));
            });
            // The static and animated icon render components each get their own
            // GroupIconComparerFactory under key 0, both built from the same IconComparerInfos.
            Configure<MultiEngineIconRenderObjectComponent>(c => c.SetIconComparerFactory(0, new GroupIconComparerFactory(_configuration.IconComparerInfos)));
            Configure<MultiEngineAnimIconRenderObjectComponent>(c => c.SetIconComparerFactory(0, new GroupIconComparerFactory(_configuration.IconComparerInfos)));
            Configure<MultiEngineIconModelComponent>(c =>
            {
                // Icon models are made by a symbol factory sized by IconsNumber and wrapped by a
                // factory that applies the icon and sound mappings. MaxIconCount uses the same
                // IconsNumber, so the cap equals the count the symbol factory was built with.
                c.SetIconModelFactory(new MappedIconModelFactory(new SymbolIconModelFactory(_configuration.IconsNumber), _configuration.IconMapping, _configuration.IconSoundMapping));
                c.MaxIconCount = _configuration.IconsNumber;
            });
            Configure<TopPanelAvgBetIndicationComponent>(c => c.SetConfig(_configuration));
            // The fortune-mode reel component is appended in Register but has its indication
            // turned off here.
            Configure<Episode2ReelFortuneModeComponent>(c => c.UseFortuneModeIndication = false);
            // The stories panel is bound to a fixed holder id.
            Configure<StoriesPanelComponent>(c => c.SetHolderId("missions_feature_slot_holder"));
            // The free-spins indicator and the scatter, free-spins and bonus animation
            // replacements each receive the shared configuration.
            Configure<Episodes2FreeSpinsIndicatorComponent>(c => c.SetConfig(_configuration));
            Configure<Episodes2ScatterAnimationComponent>(c => c.SetConfig(_configuration));
            Configure<Episodes2FreeSpinsAnimationComponent>(c => c.SetConfig(_configuration));
            Configure<Episodes2BonusAnimationComponent>(c => c.SetConfig(_configuration));
            Configure<StartExternalBonusGameComponent>(c =>
            {
                // The external bonus starter works through the bonus manager and resumes when a
                // bonus is recovered.
                c.UseBonusManager = true;
                c.ResumeOnBonusRecovery = true;
            });
            // The welcome sound is told not to play on bonus recovery, while the external bonus
            // starter above is set to resume on recovery.
            Configure<WelcomeSoundComponent>(c => c.SetPlayOnBonusRecovery(false));
        }
    }
}
