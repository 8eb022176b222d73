/*
 * Builds the component set for game 498 on top of game 408's. Register first runs the base
 * registration, then removes, appends, aliases and replaces component types for jackpots, bonus
 * games, animations, the state machine and the reel icons. Configure likewise runs the base
 * configuration first, then sets options on those components. The repeat-win and
 * jackpot-indication overrides supply HappyRed feature sets. The same
 * HappyRedConstans.PersonalJackpotKeysByMachineId map feeds the jackpot component, the jackpot
 * popup builder and the jackpot feature set.
 */
using BRITEVEX.Machines.Games.Game408;
using BRITEVEX.Machines.Games.Game408.Slot.Animations;
using BRITEVEX.Machines.Games.Game408.Slot.BottonPanel;
using BRITEVEX.Machines.Games.Game408.Slot.Icons;
using BRITEVEX.Machines.Games.Game498.Slot.Animations;
using BRITEVEX.Machines.Games.Game498.Slot.FreeSpinPopups;
using BRITEVEX.Machines.Games.Game498.Slot.GameStateMachine;
using BRITEVEX.Machines.Games.Game498.Slot.Icons;
using BRITEVEX.Machines.Games.Game498.Slot.Jackpot;
using BRITEVEX.Machines.Games.Game498.Slot.RepeatWinFeature;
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
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.PopupBuilder;
using BRITEVEX.Machines.Slots.Games.Common.CoinsGrabFeature.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Jackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Utils;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Games.Game498
{
    internal class SlotComponents498 : SlotComponents408
    {
        public SlotComponents498(ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            // Runs first, so every change below is applied on top of the set that game 408
            // registers.
            base.Register();
            Remove(typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.XInRowPopupComponent));
            Append(typeof(PersonalJackpotsComponent));
            // The shared jackpot indication component is dropped, and
            // PersonalJackpotPanelManagerComponent is appended in its place on the next line.
            Remove(typeof(BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.JackpotIndicationComponent));
            Append(typeof(PersonalJackpotPanelManagerComponent));
            Append(typeof(ShowPopupComponent));
            // The IIgnoreBonusGame entry is removed here and provided again below through an alias
            // on StartExternalBonusGameComponent.
            Remove(typeof(IIgnoreBonusGame));

            #region bonus game components
            AppendAs(typeof(BRITEVEX.Machines.Slots.Components.StartExternalBonusGameComponent), typeof(IStartBonusGameHandler));
            // The alias makes the same start component also stand as IIgnoreBonusGame.
            SetAliases(typeof(BRITEVEX.Machines.Slots.Components.StartExternalBonusGameComponent), new[] { typeof(IIgnoreBonusGame) });

            // Two detectors are registered under the same IBonusGameDetector contract, one for
            // slot starts and one for feature messages.
            AppendAs(typeof(BonusGameSlotStartDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(BonusGameFeatureMessageDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(BonusGameFreeSpinsRewardComponent), typeof(IBonusGameReward));
            AppendAs(typeof(BonusGameStorageComponent), typeof(IBonusGameStorage));
            // The bonus game manager is registered as an IFeature.
            AppendAs(typeof(BonusGameManagerComponent), typeof(IFeature));
            #endregion

            #region animation replace components
            // Each Replace swaps a game 408 or shared component type for its HappyRed counterpart.
            Replace(typeof(MightySilverbackRegularSpinAnimationComponent), typeof(HappyRedRegularSpinAnimationComponent));
            Replace(typeof(BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenBonusAnimationComponent),
                typeof(HappyRedBonusSpinAnimationComponent));
            Replace(typeof(MightySilverbackFreeSpinsAnimationComponent), typeof(HappyRedFreeSpinsAnimationComponent));
            Replace(typeof(MightySilverbackScatterAnimationComponent), typeof(HappyRedScatterAnimationComponent));
            #endregion

            // This replacement is what lets the Configure step below target
            // HappyRedStateMachineComponent.
            Replace(typeof(GameStateMachineWithFeatureManagerComponent), typeof(HappyRedStateMachineComponent));
            Replace(typeof(BRITEVEX.Machines.Slots.Components.FreeSpinsIndicatorComponent), typeof(BRITEVEX.Machines.Games.Game498.Slot.FreeSpins.HappyRedFsIndicatorComponent));

            Replace(typeof(MightySilverbackIconEnumeratorComponent), typeof(HappyRedIconEnumeratorComponent));
        }

        protected override void Configure()
        {
            base.Configure();

            Configure<PersonalJackpotsComponent>(c =>
            {
                // The same key map is passed to the popup command builder and to the jackpot
                // feature set below.
                c.KeysByMachineId = HappyRedConstans.PersonalJackpotKeysByMachineId;
                c.StartIndex = 1;
            });
            Configure<PersonalJackpotPanelManagerComponent>(c =>
            {
                // Only messages on the "BRITEVEX.BonusGame" topic reach the jackpot panel manager.
                c.HandleTopics = new[] { "BRITEVEX.BonusGame" };
            });

            #region BonusGames

            // Targets the start component appended as IStartBonusGameHandler in Register.
            Configure<StartExternalBonusGameComponent>(c =>
            {
                c.UseBonusManager = true;
                c.ResumeOnBonusRecovery = true;
            });

            Configure<BonusGameSlotStartDetectorComponent>(c =>
            {
                // Only the two listed bonus game types are detected, and detection happens when
                // the response is received.
                c.SetBonusGameTypes(new[] { "HappyRed", "HappyRedSlotoQuest" });
                c.SetSlotStartType(SlotStartDetectorType.OnResponseReceived);
            });

            Configure<BonusGameManagerComponent>(c => c.StartBonusByGuidIfPossible = false);

            Configure<BonusGameFreeSpinsRewardComponent>(c =>
            {
                // Free-spin rewards modify the PROGRESSIVE_FEATURE state, the same state
                // HappyRedRepeatWinDataBuilder reads its external combination win amounts from.
                c.SetFeatureTypeToModify("PROGRESSIVE_FEATURE");
            });
            #endregion

            // The bottom panel and the state machine are both set to use the lock control manager.
            ConfigureMerge<MightySilverbackBottomPanelComponent>(c => c.UseLockControlManager = true);
            ConfigureMerge<HappyRedStateMachineComponent>(c => c.UseLockControlManager = true);
            // Features are also analysed when the BonusGameAwardedWithFreeSpinsEventId event
            // occurs.
            ConfigureMerge<FeatureBuilderComponent>(c => c.WithAnalyzeOnEvents(new[] { "BonusGameAwardedWithFreeSpinsEventId" }));
            
            Configure<StartFreeSpinsPopupComponent>(c=>
            {
                // The start and retrigger popups use the same builder type and differ only in the
                // popup object path.
                c.SetStartPopupBuilder(new HappyRedFreeSpinsPopupBuilder("slot/popups/freespins/start.object"));
                c.SetAdditionalPopupBuilder(new HappyRedFreeSpinsPopupBuilder("slot/popups/freespins/retrigger.object"));
            });

            Configure<ShowPopupComponent>(c =>
            {
                // "ReelsJackpotShowPopupEvent" popups are built with the personal jackpot key map
                // and a SimpleRangeFormatContainer for formatting.
                c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent", 
                    new PersonalJackpotShowPopupCommandBuilder(new SimpleRangeFormatContainer(), HappyRedConstans.PersonalJackpotKeysByMachineId));
            });

            Configure<HappyRedIconEnumeratorComponent>(c =>
            {
                // The fake reels use an inverted reel order rule, HappyRed rules, the default reel
                // set and rules chain builders, and regular mode. The mode selector is given empty
                // modifiers for both of its arguments.
                c.Config = new FakeReelsConfig(new ReelsConfigProvider(new InvertedReelsOrderRule()), new HappyRedRulesConfigProvider()
                    , new DefaultReelSetBuilder(), new DefaultRulesChainBuilder(), ReelsModeType.Regular
                    , null, new FakeReelModeTypeSelector(FakeReelModeTypeSelector.EmptyModifier, FakeReelModeTypeSelector.EmptyModifier));

                c.UseChangeFakeReelsOnResponse = true;
            });
        }

        protected override FeatureSetBaseCore GetRepeatWinFeatureSet()
        {
            // The arguments are feature id 0, asset "repeat_win", state and text name patterns
            // whose {0} placeholder is filled in by the base set, at most 2 visible indicators,
            // and the win sound name.
            return new HappyRedRepeatWinFeatureSet(0, "repeat_win",
                            "anim_{0}", "txt_repeat_win_{0}", 2, "WildBellSound");
        }

        protected override void ConfigureJackpotIndicationFeatureSet()
        {
            // The calculator and key map passed here match the two arguments
            // HappyRedJackpotDataBuilder takes: the free-spins win calculator and the keys by
            // machine id.
            ConfigureMerge<FeatureBuilderComponent>(c => c.WithFeatureSets(new HappyRedJackpotFeatureSet(FreeSpinWinAmountCalculator.CalculateWithInitialAmount
                , HappyRedConstans.PersonalJackpotKeysByMachineId)));
        }
    }
}
