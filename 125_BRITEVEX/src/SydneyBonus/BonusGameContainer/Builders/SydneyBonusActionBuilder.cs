/*
 * Builds the animation sequences for the Sydney coin toss bonus from its start and click models.
 * Each public Build method creates a series builder, adds state, text, sound, position, button and
 * event steps through private helpers, and returns the built interval action. Start shows the
 * welcome popup before the initial setup, and restore skips it and jumps straight to the game
 * state. A click either opens help or dims the chosen side. The response animates coins, lives and
 * the win or loss, resets the items, and at game over shows the end popup and dispatches events.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common.Popups;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SydneyBonus.BonusGameContainer.Models;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.SydneyBonus.BonusGameContainer.Builders
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class SydneyBonusActionBuilder :
        IMinigameActionBuilder<SydneyBonusStartModel, SydneyBonusClickModel>
    {
        /// <summary>
        /// Shared by all instances and used for the bet, the total prize and the formula amounts.
        /// </summary>
        private static readonly StaticFormatterShort ShortFormatter = new StaticFormatterShort("#,0");
        /// <summary>
        /// Assigned only in InitialAnimations and read by ShowHelpPage; it stays null until a start
        /// or restore animation has been built.
        /// </summary>
        private BonusGamePopupInfo _bonusGamePopupInfo;

        public AbstractIntervalAction BuildStartAnimation(SydneyBonusStartModel model,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Order matters: the welcome popup waits for btn_start before the setup steps run, and
            // main must finish its transition before the background glow starts.
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            ShowWelcomePopup(model, builder);
            InitialAnimations(model, builder);
            builder.State
                .WaitState("main", "transition")
                .State.ChangeState("bg_glow", "anim");
            return builder.Build();
        }
        public AbstractIntervalAction BuildRestoreAnimation(SydneyBonusStartModel model,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Restore skips both the welcome popup and the transition, putting main directly into
            // its game state.
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            InitialAnimations(model, builder);
            builder.State.ChangeState("main", "game");
            return builder.Build();
        }

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // Item 0 counts as the info button only with ClickWithMotion; item 0 with any other
            // action type goes to ClickItemAnimation and dims the head coins.
            if (IsInfoClick(userChoice))
            {
                ShowHelpPage(builder);
            }
            else
            {
                ClickItemAnimation(userChoice.UserChoose, builder);
            }
            return builder.Build();
        }

        public AbstractIntervalAction BuildClickResponseAnimation(SydneyBonusClickModel model,
            IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // Coins play first, then lives, then the win or loss branch, and the info button stays
            // off until that branch has finished.
            AvailableInfoButton(false, builder);
            CoinsAnimation(model.Data.Coins, builder);
            UpdateLives(model.LivesLeft, model.IsLostRound, builder);
            if (model.IsLostRound)
                LostAnimation(model, builder);
            else
                WinAnimation(model, builder);
            AvailableInfoButton(true, builder);
            ResetClickItemAnimation(builder);
            PaddleIdle(builder);
            // These events are dispatched only after the end popup's waits finish, that is after
            // btn_backToGame is clicked and the popup hides; ProgressMapLevelUp is sent only for
            // ticket games.
            if (model.GameOver)
            {
                ShowEndPopup(model, builder);
                builder.Event.DispatchEvent("BonusGameFinishedWithPrize", model.WinData);
                if (model.IsTicketGame)
                    builder.Event.DispatchEvent("ProgressMapLevelUp", null);
            }

            return builder.Build();
        }

        /// <summary>
        /// Item 0 dims the head coins and disables item 1, and item 1 dims the tail coins and
        /// disables item 0; any other id adds no steps.
        /// </summary>
        private static void ClickItemAnimation(int clickedItemId, IAnimationBuilder builder)
        {
            switch (clickedItemId)
            {
                case 0:
                    builder.State.ChangeState("head_coins", "head_dimed")
                        .State.ChangeState("item_1", "disabled");
                    break;
                case 1:
                    builder.State.ChangeState("tail_coins", "tail_dimed")
                        .State.ChangeState("item_0", "disabled");
                    break;
            }
        }

        /// <summary>
        /// Restores both branches of ClickItemAnimation regardless of which item was clicked.
        /// </summary>
        private static void ResetClickItemAnimation(IAnimationBuilder builder)
        {
            builder.State.ChangeState("head_coins", "head_static")
                .State.ChangeState("item_1", "up")
                .State.ChangeState("tail_coins", "tail_static")
                .State.ChangeState("item_0", "up");
        }

        /// <summary>
        /// A loss only replays the background glow; the ladder and the total prize are left
        /// unchanged.
        /// </summary>
        private static void LostAnimation(SydneyBonusClickModel model, IAnimationBuilder builder)
        {
            builder.State.ChangeState("bg_glow", "anim");
        }

        private static void WinAnimation(SydneyBonusClickModel model, IAnimationBuilder builder)
        {

            // The won coin animation runs alongside the ladder and prize updates, which run one
            // after the other.
            builder.Group.Parallel(() =>
            {
                ClickedWonItemAnimation(model.Data.SelectedItemId, builder);
                builder.Group.Series(() =>
                {
                    UpdateLadder(model, builder);
                    UpdateTotalPrize(model, builder);
                });
            });
        }

        /// <summary>
        /// The mapping is the reverse of ClickItemAnimation: id 0 waits on tail_anim and id 1 on
        /// head_anim; any other id adds no step.
        /// </summary>
        private static void ClickedWonItemAnimation(int selectedItemId, IAnimationBuilder builder)
        {
            //head - 1 backwards for tails and vice versa
            switch (selectedItemId)
            {
                case 0:
                    builder.State.WaitState("tail_coins", "tail_anim");
                    break;
                case 1:
                    builder.State.WaitState("head_coins", "head_anim");
                    break;
            }
        }

        /// <summary>
        /// The glow is snapped to the previous round's holder and then moved with duration 1000 to
        /// the current one; for GameRound 3 it goes from multiplayer_holder_2 to
        /// multiplayer_holder_3, and multiplier_txt_3 animates.
        /// </summary>
        private static void UpdateLadder(SydneyBonusClickModel model, IAnimationBuilder builder)
        {
            builder.Sound.PlaySound("sounds/prize_ladder_highlights")
                .Position.ChangePosition("progress_bar_glow",
                    $"multiplayer_holder_{model.GameRound - 1}")
                .Move.MoveToObjectWithDuration("progress_bar_glow",
                    $"multiplayer_holder_{model.GameRound}", 1000)
                .State.ChangeState($"multiplier_txt_{model.GameRound}", "anim");
        }

        /// <summary>
        /// Relies on _bonusGamePopupInfo, so a start or restore animation must have been built
        /// first; the info button is re-enabled only after the dispatched popup event has been
        /// waited on.
        /// </summary>
        private void ShowHelpPage(IAnimationBuilder builder)
        {
            AvailableInfoButton(false, builder);
            builder.Event.DispatchAndWaitEvent("ShowBonusGamePopup", _bonusGamePopupInfo);
            AvailableInfoButton(true, builder);
        }

        /// <summary>
        /// The state and the touchable flag change together, so the button's look and its input
        /// always match.
        /// </summary>
        private static void AvailableInfoButton(bool available, IAnimationBuilder builder)
        {
            //for disabling click on info button while click animations playing
            builder.State.ChangeState("interact_item_0", available ? "up" : "disable")
                .Button.SetTouchable("interact_item_0", available);
        }

        private static bool IsInfoClick(UserActionResult userChoice)
        {
            return userChoice.UserChoose == 0 && userChoice.UserActionType == UserActionType.ClickWithMotion;
        }

        /// <summary>
        /// On a lost round the state names the life being removed: with LivesLeft 2 it is
        /// life_3_remove, otherwise life_2.
        /// </summary>
        private static void UpdateLives(int livesLeft, bool withLostAnimation, IAnimationBuilder builder)
        {
            builder.Sound.PlaySound("sounds/lives_reset");
            builder.State.ChangeState("life",
                withLostAnimation ? $"life_{livesLeft + 1}_remove" : $"life_{livesLeft}");
        }

        /// <summary>
        /// The two delayed sound cues, the paddle hit and every coin's flip all run in parallel, so
        /// the group ends when the longest of them ends. Each coin waits on a state built from
        /// CoinsStateMap; a coin with Id 4 whose states map to a and b waits on coin_4 state
        /// anim_a_b.
        /// </summary>
        private static void CoinsAnimation(SydneyBonusCoin[] coins, IAnimationBuilder builder)
        {
            builder.Group.Parallel(() =>
            {
                builder.Group.Series(() =>
                    {
                        builder.General.Delay(2000);
                        builder.Sound.PlaySound("sounds/start_spin");
                    }).Group.Series(() =>
                    {
                        builder.General.Delay(1000);
                        builder.Sound.PlaySound("sounds/coins_tossed");
                    })
                    .State.WaitState("paddle", "hit");
                coins.Each((c, coinIndex) =>
                {
                    builder.State.WaitState($"coin_{c.Id}",
                        $"anim_{SydneyBonusConstants.CoinsStateMap[c.StartState]}_{SydneyBonusConstants.CoinsStateMap[c.EndState]}");
                });
            });
        }
        /// <summary>
        /// Only the end state is used, so coins appear at rest with no flip animation.
        /// </summary>
        private static void InitializeCoins(SydneyBonusCoin[] coins, IAnimationBuilder builder)
        {
            coins.Each((c, coinIndex) =>
            {
                builder.State.ChangeState($"coin_{c.Id}",
                    SydneyBonusConstants.CoinsStateMap[c.EndState]);
            });
        }


        /// <summary>
        /// The multiplier text uses ToCommaSeparatedString while the total uses ShortFormatter, and
        /// the 500 delay separates the multiplier highlight from the prize update.
        /// </summary>
        private static void UpdateTotalPrize(SydneyBonusClickModel model, IAnimationBuilder builder)
        {
            builder.Sound.PlaySound("sounds/multiplier_numbers_filled")
                .Text.ChangeText("multiplier_txt", model.WonMultiplier.ToCommaSeparatedString())
                .State.ChangeState("multiplier_box_anim", "play")
                .State.ChangeState("multiplier_txt_anim", "anim")
                .General.Delay(500)
                .Sound.PlaySound("sounds/total_prize_added")
                .Text.ChangeText("total_prize_txt", ShortFormatter.Format(model.TotalWin))
                .State.ChangeState("total_prize_box_anim", "play")
                .State.ChangeState("total_prize_txt_anim", "anim");
        }

        /// <summary>
        /// The popup texts and states are filled in before it is shown, and main returns to default
        /// while it is visible. The series then holds until btn_backToGame is clicked and the popup
        /// hides. The formula line is built from BonusBet, WonMultiplier and TotalWin as given; no
        /// product is computed here.
        /// </summary>
        private static void ShowEndPopup(SydneyBonusClickModel model, IAnimationBuilder builder)
        {
            builder.State.ChangeState("mfe_btn", model.IsMfe ? "mfe" : "bonus")
                .State.ChangeState("end_bonus_mfe", model.IsMfe ? "bonus_mania" : "bonus")
                .State.ChangeState("sounds/sound_bg", "default")
                .Text.ChangeText("txt_totalWin", model.TotalWin.ToCommaSeparatedString())
                .Text.ChangeText("formula_txt",
                    $"{ShortFormatter.Format(model.BonusBet)} x {model.WonMultiplier} = {ShortFormatter.Format(model.TotalWin)}")
                .State.ChangeState("end_bonus_games", "sydney")
                .State.ChangeState("total_prize", model.IsMfe ? "bet" : "average_bet")
                .State.WaitState("end_popup", "show")
                .State.ChangeState("main", "default")
                .Button.WaitForClick("btn_backToGame")
                .State.WaitState("end_popup", "hide");
        }
        /// <summary>
        /// Not static because it stores the help popup info for later info clicks. The multiplier
        /// and total texts are written only when positive, so with zero values the scene keeps its
        /// own default text.
        /// </summary>
        private void InitialAnimations(SydneyBonusStartModel model, IAnimationBuilder builder)
        {
            _bonusGamePopupInfo = new BonusGamePopupInfo("help_page", model.BonusType);
            builder.State.ChangeState("sounds/sound_bg", "play")
                .State.ChangeState("average_bet_txt", model.IsMfe ? "mfe_bonus" : "regular_bonus")
                .Text.ChangeText("average_bet", ShortFormatter.Format(model.Bet));
            InitializeCoins(model.Data.Coins, builder);
            PaddleIdle(builder);
            InitializeLadder(model, builder);
            UpdateLives(model.LivesLeft, false, builder);
            if (model.InitialMultiplier > 0)
                builder.Text.ChangeText("multiplier_txt", model.InitialMultiplier.ToCommaSeparatedString());
            if (model.TotalWin > 0)
                builder.Text.ChangeText("total_prize_txt", ShortFormatter.Format(model.TotalWin));
        }

        private static void PaddleIdle(IAnimationBuilder builder)
        {
            builder.State.ChangeState("paddle", "idle");
        }

        /// <summary>
        /// Each stair's label becomes x followed by its prize, and the glow is placed at the
        /// current round's holder without any movement.
        /// </summary>
        private static void InitializeLadder(SydneyBonusStartModel model, IAnimationBuilder builder)
        {
            model.Data.Stairs.Each(s =>
                 builder.Text.ChangeText($"multiplier_{s.Id}", $"x{s.Prize.ToCommaSeparatedString()}"));
            builder.Position.ChangePosition("progress_bar_glow", $"multiplayer_holder_{model.GameRound}");
        }

        /// <summary>
        /// Holds the series until btn_start is clicked and the popup hides, so the setup steps that
        /// follow in BuildStartAnimation run after it.
        /// </summary>
        private static void ShowWelcomePopup(SydneyBonusStartModel model,
            IAnimationBuilder builder)
        {
            builder.State.ChangeState("welcome_bonus_mfe", model.IsMfe ? "bonus_mania" : "bonus")
                .State.ChangeState("welcome_bonus_games", "sydney")
                .State.WaitState("start_popup", "show")
                .Button.WaitForClick("btn_start")
                .State.WaitState("start_popup", "hide");
        }
    }
}
