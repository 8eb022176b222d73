/*
 * Turns bonus-game models into animation timelines for a dice-style minigame, each built fresh by
 * AnimationBuilder.CreateSeries and returned as one interval action. BuildStartAnimation and
 * BuildRestoreAnimation open a session: both store the help-popup info that BuildClickAnimation
 * later dispatches, so one of them must run first. BuildClickResponseAnimation handles each server
 * reply: ItemWinAnimation rolls the picked and dimmed dice in parallel, then the result branches
 * to the end popup, a retry tooltip or the next round's line. The private helpers only append
 * steps to the builder they are given, so the order of calls sets the playback order.
 */
namespace BRITEVEX.LondonBonus.BonusGameContainer.Builders
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    using System.Linq;
    using Monosyne.Actions.Interval;
    using SF.Common.Utils;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Contracts.Builders;
    using BRITEVEX.AnimationBuilder.Implementation.Builders;
    using BRITEVEX.BonusGame.Common;
    using BRITEVEX.BonusGame.Common.Popups;
    using BRITEVEX.LondonBonus.BonusGameContainer.Models;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;
    using BRITEVEX.TextValueFormatter.Contracts;
    using BRITEVEX.TextValueFormatter.Implementation;

    /// <summary>
    /// London bonus action builder.
    /// </summary>
    public class LondonBonusActionBuilder : IMinigameActionBuilder<LondonBonusStartModel, LondonBonusClickModel>
    {
        /// <summary>
        /// Comma separator value formatter.
        /// </summary>
        private readonly IValueFormatter _commaSeparaterRangeFormatter = new CommaSeparatedRangeFormatter("");

        /// <summary>
        /// Short value formatter.
        /// </summary>
        private readonly IValueFormatter _shortFormatter = new StaticFormatterShort("#,0");

        /// <summary>
        /// Bonus game popup info.
        /// </summary>
        private BonusGamePopupInfo _bonusGamePopupInfo;

        /// <summary>
        /// Build start bonus game animation.
        /// </summary>
        /// <param name="dto">Dto object.</param>
        /// <param name="actionFactoryContainer">ActionFactoryContainer object.</param>
        /// <returns>Instance of <see cref="AbstractIntervalAction"/>.</returns>
        public AbstractIntervalAction BuildStartAnimation(
            LondonBonusStartModel dto, 
            IActionFactoryContainer actionFactoryContainer)
        {
            // Kept in a field because BuildClickAnimation has no start model but must send this
            // popup info when the more-info button is clicked.
            this._bonusGamePopupInfo = new BonusGamePopupInfo(dto.IsMfe ? "london_help_page_mfe" : "london_help_page", "London", null);
            // The root group is a series, so each block added below waits for the one before it to
            // finish.
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // The start popup comes first and blocks on the start button, so nothing after it
            // plays until the player clicks.
            ShowStartPopup(builder, dto.IsMfe);
            // Opens a parallel group that closes at the next Group.End(), so the bet-state switch
            // and every text change apply together.
            builder.Group.Parallel()
                         .State.ChangeState("bet_states", dto.IsMfe ? "bet" : "avg_bet", false);
            this.SetTexts(dto.TotalMultiplier, dto.TotalPrize, dto.AverageBet, builder);
            SetMultipliers(dto, builder);
            // Closing the parallel group before waiting on the "main" transition makes the
            // transition start only after all texts are set.
            builder.Group.End()
                   .State.WaitState("main", "transition")
                   .State.ChangeState("sound_bg", "play", false);
            // The first round's line and dice intros are appended last, so they play after the
            // background sound starts.
            SetFirstRoundBackgroundLine(dto, builder);
            return builder.Build();
        }
        
        /// <summary>
        /// Set first round background line.
        /// </summary>
        /// <param name="builder">Builder instance.</param>
        private static void SetFirstRoundBackgroundLine(LondonBonusStartModel dto, IAnimationBuilder builder)
        {
            // Group 0 is always the first line: its static background and every group-0 dice intro
            // run in parallel.
            builder.Group.Parallel()
                         .State.WaitState("line_bg", "line_0_static");

            foreach (var featureItem in dto.FeatureItems.Where(x => x.GroupId == 0))
            {
                builder.State.WaitState($"dice_{featureItem.Id}", "intro");
            }

            // Must match the Parallel() above; a missing End would nest any later steps inside
            // this group.
            builder.Group.End();
        }
        
        /// <summary>
        /// Set texts.
        /// </summary>
        /// <param name="totalMultiplier">Multiplier value.</param>
        /// <param name="totalPrize">Total prize value.</param>
        /// <param name="averageBet">Average bet value.</param>
        /// <param name="builder">AnimationBuilder instance.</param>
        private void SetTexts(double totalMultiplier, double totalPrize, double averageBet, IAnimationBuilder builder)
        {
            // Empty strings are the default, so a near-zero multiplier clears both the multiplier
            // and prize fields.
            var totalMultiplierText = string.Empty;
            var totalPrizeText = string.Empty;
            // Any multiplier within the 0.01 tolerance counts as no win yet, for example 0.0 at
            // the start of a game, and both texts stay blank.
            if (!totalMultiplier.IsInsignificant(0.01))
            {
                totalMultiplierText = this._commaSeparaterRangeFormatter.Format(totalMultiplier);
                totalPrizeText = this._shortFormatter.Format(totalPrize);
            }
            
            // The average bet text is written in every case; only the multiplier and prize texts
            // depend on the check above.
            builder.Text.ChangeText("average_bet", this._shortFormatter.Format(averageBet))
                        .Text.ChangeText("multiplier_txt", totalMultiplierText)
                        .Text.ChangeText("total_prize_txt", totalPrizeText);
        }

        /// <summary>
        /// Set multipliers.
        /// </summary>
        /// <param name="dto">Dto model.</param>
        /// <param name="builder">AnimationBuilder instance.</param>
        private void SetMultipliers(LondonBonusStartModel dto, IAnimationBuilder builder)
        {
            // The loop index names the dice node, so dice_2 gets the reward of FeatureItems[2] and
            // the list order must match the dice numbering.
            for (var i = 0; i < dto.FeatureItems.Count; i++)
            {
                builder.Text.ChangeText($"dice_{i}/multiplier_txt", "X" + this._commaSeparaterRangeFormatter.Format(dto.FeatureItems[i].Reward));
            }
        }
        
        /// <summary>
        /// Show start popup.
        /// </summary>
        /// <param name="builder">Builder instance.</param>
        /// <param name="isMfe">UserIsMfe flag.</param>
        private static void ShowStartPopup(IAnimationBuilder builder, bool isMfe)
        {
            // Runs as a series so that the bonus-games state is set, the popup is shown, the
            // button is clicked and the popup hides, in that order.
            builder.Group.Series()
                         .State.ChangeState("bonus_games", "london", false);

            // With the IsMfe flag set, one more state switch is inserted before the popup opens.
            if (isMfe)
            {
                builder.State.ChangeState("bonus_mfe", "bonus_mania", false);
            }

            builder.State.WaitState("start_popup", "show")
                         .Button.WaitForClick("btn_start")
                         .State.WaitState("start_popup", "hide")
                   .Group.End();
        }

        /// <summary>
        /// Building restore bonus game animation.
        /// </summary>
        /// <param name="dto">LondonBonusStartModel instance.</param>
        /// <param name="actionFactoryContainer">ActionFactoryContainer object.</param>
        /// <returns>Instance of <see cref="AbstractIntervalAction"/>.</returns>
        public AbstractIntervalAction BuildRestoreAnimation(
            LondonBonusStartModel dto, 
            IActionFactoryContainer actionFactoryContainer)
        {
            // Same popup info as at start, because a restored session can also open the help
            // popup.
            this._bonusGamePopupInfo = new BonusGamePopupInfo(dto.IsMfe ? "london_help_page_mfe" : "london_help_page", "London", null);
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // Unlike the start flow, restore shows no start popup and goes straight to filling the
            // texts and multipliers.
            builder.Group.Parallel();
            this.SetTexts(dto.TotalMultiplier, dto.TotalPrize, dto.AverageBet, builder);
            SetMultipliers(dto, builder);
            builder.Group.End()
                   .State.WaitState("main", "transition")
                   .State.ChangeState("sound_bg", "play", false);
            // The dice and line are set with ChangeState instead of a played intro, so the board
            // jumps straight to its saved round.
            RestoreGameFieldState(dto, builder);
            return builder.Build();
        }
        
        /// <summary>
        /// Restoring Game field active state.
        /// </summary>
        /// <param name="dto">LondonBonusStartModel instance.</param>
        /// <param name="builder">Builder instance.</param>
        private static void RestoreGameFieldState(LondonBonusStartModel dto, IAnimationBuilder builder)
        {
            // RoundId picks the line background, for example RoundId 2 gives "line_2_static".
            builder.Group.Parallel()
                         .State.ChangeState("line_bg", $"line_{dto.RoundId}_static", false);

            // No multiplier yet means only the first line has been played: selected group-0 dice
            // return to intro, and the others show their dim face.
            if (dto.TotalMultiplier.IsInsignificant(0.01))
            {
                foreach (var featureItem in dto.FeatureItems.Where(x => x.GroupId == 0))
                {
                    builder.State.ChangeState($"dice_{featureItem.Id}", featureItem.Selected ? "intro" : $"dim_{featureItem.FeatureId}", false);
                }    
            }
            else
            {
                // With a multiplier, every group below the current round is finished: selected
                // dice show their static face and the rest show their dim face.
                foreach (var featureItem in dto.FeatureItems.Where(x => x.GroupId < dto.RoundId))
                {
                    builder.State.ChangeState($"dice_{featureItem.Id}", featureItem.Selected ? $"static_{featureItem.FeatureId}" : $"dim_{featureItem.FeatureId}", false);
                }

                // DimmedItems, which the start model fills from the current line's group, replay
                // their intro so the current line is ready to pick.
                foreach (var featureItem in dto.DimmedItems)
                {
                    builder.State.WaitState($"dice_{featureItem.Id}", "intro");
                }
            }

            builder.Group.End();
        }

        /// <summary>
        /// Build click bonus game animation.
        /// </summary>
        /// <param name="userChoice">UserActionResult object.</param>
        /// <param name="actionFactoryContainer">ActionFactoryContainer object.</param>
        /// <returns>Instance of animation.</returns>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // Only a SelectItem action with choice 0 opens the help popup; the button is disabled
            // while the popup event is awaited, then restored.
            if (userChoice.UserActionType == UserActionType.SelectItem && userChoice.UserChoose == 0)
            {
                builder.State.ChangeState("btn_moreInfo", "disable", false)
                             .Event.DispatchAndWaitEvent("ShowBonusGamePopup", this._bonusGamePopupInfo, false)
                             .State.ChangeState("btn_moreInfo", "up", false);
            }

            // For any other action the series is empty, so the returned action has nothing to
            // play.
            return builder.Build();
        }

        /// <summary>
        /// Build click response bonus game animation.
        /// </summary>
        /// <param name="dto">LondonBonusStartModel instance.</param>
        /// <param name="actionFactoryContainer">ActionFactoryContainer object.</param>
        /// <returns>Instance of <see cref="AbstractIntervalAction"/>.</returns>
        public AbstractIntervalAction BuildClickResponseAnimation(
            LondonBonusClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            ItemWinAnimation(dto, builder);
            // The dice roll from ItemWinAnimation always plays first, and the game-over or
            // next-round branch follows it.
            if (dto.State == MiniGameClickState.GameOver)
            {
                // The 500 delay comes before the background sound is reset, so the last dice
                // result stays on screen briefly.
                builder.General.Delay(500)
                             .State.ChangeState("sound_bg", "default", false);
                
                // The ticket event is sent before any popup, so it fires whether or not the game
                // paid out.
                if (dto.IsTicketGame)
                {
                    builder.Event.DispatchEvent("ProgressMapLevelUp", null);
                }
                
                // A positive win shows the end popup; a zero win only waits for the "complete"
                // tooltip.
                if (dto.WinData.WinAmount > 0)
                {
                    ShowBonusEndPopup(dto, builder);
                }
                else
                {
                    builder.State.WaitState("tooltips", "complete");    
                }
            }
            else
            {
                // A miss on round 0 is a retry: the tooltip plays with the more-info button
                // disabled, and then the picked dice returns to intro.
                if (dto.RoundId == 0 && !dto.IsWinItem)
                {
                    builder.State.ChangeState("btn_moreInfo", "disable", false)
                                 .State.WaitState("tooltips", "try_again")
                                 .State.ChangeState("btn_moreInfo", "up", false)
                                 .State.WaitState($"dice_{dto.SelectedItem.Id}", "intro");
                }
                else
                {
                    // Otherwise the player moves on: the line animation for RoundId starts, and
                    // the dice of that group play their intros together.
                    builder.State.ChangeState("line_bg", $"line_{dto.RoundId}_anim", false)
                                 .Group.Parallel();
                
                    foreach (var featureItem in dto.FeatureItems.Where(x => x.GroupId == dto.RoundId))
                    {
                        builder.State.WaitState($"dice_{featureItem.Id}", "intro");
                    }

                    builder.Group.End();    
                }
            }
            
            return builder.Build();
        }

        /// <summary>
        /// Item win animation.
        /// </summary>
        /// <param name="dto">LondonBonusClickModel instance.</param>
        /// <param name="builder">Builder instance.</param>
        private void ItemWinAnimation(LondonBonusClickModel dto, IAnimationBuilder builder)
        {
            // Opens a parallel group holding the button disable, a series for the chosen dice and
            // one series per dimmed dice, so all the dice roll at once.
            builder.Group.Parallel()
                         .State.ChangeState("btn_moreInfo", "disable", false)
                         .Group.Series();

            // RollChosenDice ends with Group.End(), which closes the Series() opened above, so it
            // must be called before RollDimmedDices.
            RollChosenDice(dto, builder);
            // Each dimmed dice adds its own series to the outer parallel group, playing its roll
            // and then settling on its dim face.
            RollDimmedDices(dto, builder);
            
            // This End closes the parallel group; the chosen dice settles on its static face only
            // after every roll has finished.
            builder.Group.End()
                         .State.WaitState($"dice_{dto.SelectedItem.Id}", $"static_{dto.SelectedItem.FeatureId}")
                         .State.ChangeState("btn_moreInfo", "up", false);
        }

        /// <summary>
        /// Roll dimmed dices.
        /// </summary>
        /// <param name="dto">LondonBonusClickModel instance.</param>
        /// <param name="builder">Builder instance.</param>
        private static void RollDimmedDices(LondonBonusClickModel dto, IAnimationBuilder builder)
        {
            foreach (var dimmedItem in dto.DimmedItems)
            {
                builder.Group.Series()
                                .State.WaitState($"dice_{dimmedItem.Id}", $"play_{dimmedItem.FeatureId}_dim")
                                .State.WaitState($"dice_{dimmedItem.Id}", $"dim_{dimmedItem.FeatureId}")
                          .Group.End();
            }
        }

        /// <summary>
        /// Roll chosen dice roll.
        /// </summary>
        /// <param name="dto">LondonBonusClickModel instance.</param>
        /// <param name="builder">Builder instance.</param>
        private void RollChosenDice(LondonBonusClickModel dto, IAnimationBuilder builder)
        {
            // Rounds 0 to 3 draw the picked dice above the node three ids higher, for example
            // dice_1 above dice_4.
            if (dto.RoundId <= 3)
            {
                builder.Draw.DrawAbove($"dice_{dto.SelectedItem.Id}", $"dice_{dto.SelectedItem.Id + 3}");
            }
            
            // The win flag selects the clip, for example feature 2 plays "play_2_win" or
            // "play_2_no_win".
            builder.State.WaitState($"dice_{dto.SelectedItem.Id}", dto.IsWinItem ? $"play_{dto.SelectedItem.FeatureId}_win" : $"play_{dto.SelectedItem.FeatureId}_no_win");
            
            // On a win, the multiplier box updates first and the prize box follows 500 later,
            // showing the new total multiplier and win amount.
            if (dto.IsWinItem)
            {
                builder.State.ChangeState("multiplier_box_anim", "play", false)
                                .Text.ChangeText("multiplier_txt", this._commaSeparaterRangeFormatter.Format(dto.TotalMultiplier))
                                .General.Delay(500)
                                .State.ChangeState("total_prize_box_anim", "play", false)
                                .Text.ChangeText("total_prize_txt", this._shortFormatter.Format(dto.WinData.WinAmount));
            }

            // Closes the Series() that ItemWinAnimation opened, not a group from this method.
            builder.Group.End();
        }

        /// <summary>
        /// Show bonus end popup.
        /// </summary>
        /// <param name="dto">LondonBonusClickModel instance.</param>
        /// <param name="builder">Builder instance.</param>
        private void ShowBonusEndPopup(LondonBonusClickModel dto, IAnimationBuilder builder)
        {
            // The total-prize state shows the bet or the average-bet label, depending on the IsMfe
            // flag.
            builder.State.ChangeState("total_prize", dto.IsMfe ? "bet" : "average_bet", false);
            if (dto.IsMfe)
            {
                builder.State.ChangeState("mfe_btn", "mfe", false)
                    .State.ChangeState("bonus_mfe_end", "bonus_mania", false);
            }
            
            // The formula text reads average bet × total multiplier = win amount, and
            // BonusGameFinishedWithPrize is sent after the back button click but before the popup
            // hides.
            builder.Text.ChangeText("txt_totalWin", this._commaSeparaterRangeFormatter.Format(dto.WinData.WinAmount))
                        .Text.ChangeText("formula_txt", $"{this._shortFormatter.Format(dto.AverageBet)} x {this._commaSeparaterRangeFormatter.Format(dto.TotalMultiplier)} = {this._shortFormatter.Format(dto.WinData.WinAmount)}")
                        .State.ChangeState("end_bonus_games", "london", false)
                        .State.WaitState("end_popup", "show")
                        .Button.WaitForClick("btn_backToGame")
                        .Event.DispatchEvent("BonusGameFinishedWithPrize", dto.WinData)
                        .State.WaitState("end_popup", "hide");
        }
    }
}
