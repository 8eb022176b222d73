/*
 * Registers this game's components on top of the data-driven defaults. Configure swaps in
 * game-specific components with Replace, adjusts settings with Configure and adds components with
 * Append; the win-line and reels-jackpot feature sets, the fake-reels config, both mini games, the
 * jackpot display and the jackpot popup builder are all wired here.
 */
using Monosyne;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FreeSpins;
using BRITEVEX.Machines.Slots.Components.GameSettings.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Interactivity;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Game370.Slot;
using BRITEVEX.Machines.Slots.Games.Game370.Slot.Animations;
using BRITEVEX.Machines.Slots.Games.Game370.Slot.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Game370.Slot.FancyCatsAnticipator;
using BRITEVEX.Machines.Slots.Games.Game370.Slot.FancyCatsPickerMiniGame;
using BRITEVEX.Machines.Slots.Games.Game370.Slot.FancyCatsReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Game370.Slot.FancyCatsWinLine;
using BRITEVEX.Machines.Slots.Games.Game370.Slot.StateMachine;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Games.Game370
{
    class SlotComponents370 : DataDrivenDefaultSlotComponents
    {
        public SlotComponents370(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
        {
        }

        protected override void Configure()
        {
            // Makes the game use the state machine with the extra Scatter transitions.
            Replace<DataDrivenGameStateMachineComponent, FancyCatsGameStateMachineComponent>();

            // Both feature sets go to the feature builder in one call; the jackpot set gets the
            // game's jackpot ids and an animation duration of 1800.
            Configure<FeatureBuilderComponent>(c =>
                c.WithFeatureSets(
                    new FancyCatsWinLineFeatureSet(),
                    new FancyCatsJackpotFeatureSet(FancyCatsConstants.JackpotIds, 1800f)));

            Replace<DataDrivenRegularSpinAnimationComponentOld, FancyCatsRegularSpinAnimationComponent>(c => 
            {
                // Turns off replaying the general win lines after a bonus on the replacement
                // regular-spin animation.
                c.PlayGeneralWinLinesAfterBonus = false;
            });

            Replace<DataDrivenScatterAnimationComponent, FancyCatsScatterAnimationComponent>();

            Replace<DefaultStartFreespinPopupComponent, FixedStartFreeSpinsPopupComponent>();
            Replace<FreeSpinsIndicatorComponent, FixedFreeSpinsIndicatorComponent>();
            // The end-of-free-spins popup computes its win amount with the default free-spin
            // calculator.
            Replace<EndFreespinPopupComponent, SeparatedEndFreespinsPopupComponent>(p => p.WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateDefault);

            // This replacement hides and shows the jackpot node along with the free-spin
            // background.
            Replace<FreeSpinsBackgroundComponent, FancyCatsFreeSpinsBackgroundComponent>();

            // The popup stays registered but is set not to show on big wins or during free spins.
            Configure<NInRowPopupComponent>(c =>
            {
                c.ShowOnBigWins = false;
                c.ShowDuringFreeSpins = false;
            });

            Replace<DefaultBottomPanelComponent, FancyCatsFaceliftBottomPanelComponent>();

            Replace<IconEnumeratorComponent, FancyCatsIconEnumeratorComponent>();

            // Configured by its own type after the Replace; the FakeReelsConfig combines the
            // Regular and FreeSpin reel modes and orders reels through InvertedReelsOrderRule.
            Configure<FancyCatsIconEnumeratorComponent>(p =>
                p.Config = new FakeReelsConfig(
                    new ReelsConfigProvider(new InvertedReelsOrderRule()),
                    new DefaultRulesConfigProvider(),
                    new DefaultReelSetBuilder(),
                    new DefaultRulesChainBuilder(),
                    ReelsModeType.Regular | ReelsModeType.FreeSpin));

            Replace<AnticipatorActivatorComponent, FancyCatsAnticipatorActivatorComponent>();

            Append<FancyCatsMysterySymbolMiniGameComponent>();
            Append<FancyCatsPickerMiniGameComponent>();
            // The jackpot display gets the same ids, calculator and info factory as the jackpot
            // feature set, so both compute prize pools the same way; its DTO factory falls back to
            // the default during initialization.
            Append<FancyCatsReelsJackpotComponent>(c =>
            {
                c.AllJackpotIds = FancyCatsConstants.JackpotIds;
                c.PrizePoolCalculator = new FancyCatsReelsJackpotPrizePoolCalculator();
                c.InfoFactory = new FancyCatsReelsJackpotModelInfoFactory();
            });

            Replace<PostponedEmotionSoundsComponent, PostponedCustomEmotionSoundsComponent>();
            Append<WelcomeSoundComponent>();
            Append<FreeSpinsSoundWithStatesComponent>();
                
            // The key must match the event name posted by FancyCatsReelsJackpotActionSource, which
            // sends jackpot popups to this game's win-popup builder.
            Append<ShowPopupComponent>(c => c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent", new FancyCatsShowWinPopupCommandBuilder()));
        }
    }
}
