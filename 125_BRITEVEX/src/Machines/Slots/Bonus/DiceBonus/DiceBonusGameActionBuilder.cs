/*
 * Turns the dice bonus DTOs into animation sequences. Start and restore both run
 * BuildBeginAnimation, which sets the title, win text, jackpot text, scale meter, labels and dice
 * in one parallel step. Start then waits on the intro and a start-button click, while restore goes
 * straight to the in-game state. Each click response rolls the dice and may advance the scale
 * meter or award the grand jackpot. On a play-again level it counts up the total win, then either
 * requests the bonus-end popup or resets the dice and meter for another round. All dice work goes
 * through BuildDicesAnimation.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto;
using BRITEVEX.SlotEventDispatcher.EventData;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Slots.Bonus.DiceBonus
{
    internal class DiceBonusGameActionBuilder : IMinigameActionBuilder<DiceBonusStartModel, DiceBonusClickModel>
    {
        /// <summary>
        /// Runs in series: the shared begin setup, then a wait for the game object to reach the
        /// intro state, then a wait for the start button click, and only after that the switch to
        /// the in-game state and the background sound.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(DiceBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer)
                .General.Custom(BuildBeginAnimation(dto, actionFactoryContainer))
                .State.WaitState(DiceBonusGameConstants.GameId, DiceBonusGameConstants.IntroState)
                .Button.WaitForClick(DiceBonusGameConstants.StartButtonId)
                .State.ChangeState(DiceBonusGameConstants.GameId, DiceBonusGameConstants.InGameState, false)
                .Sound.PlaySound(DiceBonusGameConstants.SoundBgId, false)
                .Build();
        }

        /// <summary>
        /// Same setup as BuildStartAnimation but with no wait for the intro or the start click, so
        /// a restored bonus lands directly in the in-game state.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(DiceBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer)
                .General.Custom(BuildBeginAnimation(dto, actionFactoryContainer))
                .State.ChangeState(DiceBonusGameConstants.GameId, DiceBonusGameConstants.InGameState, false)
                .Sound.PlaySound(DiceBonusGameConstants.SoundBgId, false)
                .Build();
        }

        /// <summary>
        /// Builds every initial visual in one parallel action, so all elements are set in the same
        /// step; shared by the start and restore paths.
        /// </summary>
        public AbstractIntervalAction BuildBeginAnimation(DiceBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            // With no restoring items (see GetDiceBonusRollTitleMode) the title shows its
            // first-click text txt_0; otherwise it shows the continue text txt_1.
            var titleStateName = dto.BonusModelData.RollTitleMode == DiceBonusRollTitleMode.FirstClick
                ? DiceBonusGameConstants.Txt0State
                : DiceBonusGameConstants.Txt1State;

            var builder = AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(actionFactoryContainer)
                .State.ChangeState(DiceBonusGameConstants.TitleId, titleStateName, false)
                .Text.ChangeText(DiceBonusGameConstants.TotalWinTxtId, dto.BonusModelData.TotalWin > 0
                    ? _simpleDigitRangeFormatter.Format(dto.BonusModelData.TotalWin)
                    : string.Empty)
                .State.ChangeState(DiceBonusGameConstants.ScaleMeterAnimId, DiceBonusGameConstants.DefaultState, false)
                .State.ChangeState(DiceBonusGameConstants.ScaleMeterId, string.Format("anim_{0}", dto.BonusModelData.ScaleMeterPosition), false)
                .ProgressBar.InitProgressBar(DiceBonusGameConstants.ScaleMeterProgressId,
                    dto.BonusModelData.ScaleMeterPosition, dto.BonusModelData.ScaleMeterSize)
                .Text.ChangeText(DiceBonusGameConstants.GrandJackpotTxtId,
                    _simpleDigitRangeFormatter.Format(dto.BonusModelData.GrandJackpotPrizePool))
                .General.Custom(BuildDicesAnimation(dto.BonusModelData.DiceBonusDiceItems, actionFactoryContainer));

            // Writes one label per meter value: index i writes txt_scaleMeter_i, which
            // ResourceMapping covers with its txt_scaleMeter_[0..7] entry, formatted with the
            // short range formatter.
            for (int i = 0; i < dto.ScaleMeterValues.Count; i++)
            {
                builder.Text.ChangeText(string.Format("txt_scaleMeter_{0}", i), _scaleMeterValueFormatter.Format(dto.ScaleMeterValues[i]));
            }

            return builder.Build();
        }

        /// <summary>
        /// A click plays nothing itself; all visible feedback for a click comes from
        /// BuildClickResponseAnimation.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            return new EmptyIntervalAction(0f);
        }

        public AbstractIntervalAction BuildClickResponseAnimation(DiceBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            // Hides the title with the variant matching what BuildBeginAnimation showed: hide_0
            // for txt_0, hide_1 for txt_1.
            var titleStateName = dto.BonusModelData.RollTitleMode == DiceBonusRollTitleMode.FirstClick
                ? DiceBonusGameConstants.Hide0State
                : DiceBonusGameConstants.Hide1State;

            // Steps run in series, so the meter moves only after the dice step has finished and
            // the rolling sound is stopped.
            var builder = AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer)
                .State.ChangeState(DiceBonusGameConstants.TitleId, titleStateName, false)
                .Sound.PlaySound(DiceBonusGameConstants.SoundDiceRollingId, false)
                .General.Custom(BuildDicesAnimation(dto.BonusModelData.DiceBonusDiceItems, actionFactoryContainer))
                .Sound.StopSound(DiceBonusGameConstants.SoundDiceRollingId);

            if (dto.BonusModelData.ProgressMoved)
            {
                // stepNumber is the position delta times ScaleMeterStepDuration, e.g. previous 2
                // and current 5 gives 3 * 200 = 600, and it is passed as the last MoveProgressBar
                // argument.
                var stepNumber = (dto.BonusModelData.ScaleMeterPosition - dto.BonusModelData.ScaleMeterPreviousPosition) * DiceBonusGameConstants.ScaleMeterStepDuration;
                builder.Sound.PlaySound(DiceBonusGameConstants.SoundDiceRollingWinId, false)
                    .State.ChangeState(DiceBonusGameConstants.ScaleMeterId, DiceBonusGameConstants.DefaultState, false)
                    .State.ChangeState(DiceBonusGameConstants.ScaleMeterAnimId, DiceBonusGameConstants.ShowState, false)
                    .ProgressBar.MoveProgressBar(DiceBonusGameConstants.ScaleMeterProgressId, dto.BonusModelData.ScaleMeterPreviousPosition,
                        dto.BonusModelData.ScaleMeterPosition, stepNumber)
                    .State.ChangeState(DiceBonusGameConstants.ScaleMeterAnimId, DiceBonusGameConstants.DefaultState, false);

                // On a jackpot the code waits for the grand jackpot animation, resets it, raises
                // BonusGameJackpotWin and redraws the jackpot text with this response's pool
                // value.
                if (dto.BonusModelData.IsJackpotWin)
                {
                    var scaleToastParams = new Dictionary<string, object>();
                    scaleToastParams.Add("text_0", _simpleDigitRangeFormatter.Format(dto.BonusModelData.LevelWin));
                    builder.Sound.PlaySound(DiceBonusGameConstants.SoundJackpotWinId, false)
                        .State.WaitState(DiceBonusGameConstants.GrandJackotId, DiceBonusGameConstants.AnimState)
                        .State.ChangeState(DiceBonusGameConstants.GrandJackotId, DiceBonusGameConstants.DefaultState, false)
                        .Event.DispatchEvent("BonusGameJackpotWin", new IntEventData(0))
                        .Text.ChangeText(DiceBonusGameConstants.GrandJackpotTxtId,
                            _simpleDigitRangeFormatter.Format(dto.BonusModelData.GrandJackpotPrizePool));
                }
                else
                {
                    // Without a jackpot, the meter frame is set to match the new position, e.g.
                    // anim_5 after reaching 5.
                    builder.Sound.PlaySound(DiceBonusGameConstants.SoundProgressStepId, false)
                        .State.ChangeState(DiceBonusGameConstants.ScaleMeterId, string.Format("anim_{0}", dto.BonusModelData.ScaleMeterPosition), false);
                }
            }

            // Play-again levels get the total-win count-up and round-end handling; other levels
            // restore the continue title txt_1.
            if (dto.BonusModelData.LevelType == LevelType.PlayAgain)
                AddBeforePlayAgainAnimation(dto, actionFactoryContainer, builder);
            else
                builder.State.ChangeState(DiceBonusGameConstants.TitleId, DiceBonusGameConstants.Txt1State, false);

            return builder.Build();
        }

        /// <summary>
        /// Appends to the caller's series builder instead of building its own action, so these
        /// steps follow the dice and meter steps already queued.
        /// </summary>
        private void AddBeforePlayAgainAnimation(DiceBonusClickModel dto, IActionFactoryContainer actionFactoryContainer, AnimationBuilder.Contracts.Builders.IAnimationBuilder builder)
        {
            // Counts the total win text from its value before this level up to the new total, e.g.
            // TotalWin 800 and LevelWin 300 animates 500 to 800 over TotalWinTxtAnimationDuration,
            // alongside the total win sound and animation.
            builder.Group.Parallel(AnimationBuilder.Contracts.Builders.ParallelType.Concurrently)
                .Sound.PlaySound(DiceBonusGameConstants.SoundTotalWinId, false)
                .Text.AnimateTextProgress(DiceBonusGameConstants.TotalWinTxtId, dto.BonusModelData.TotalWin - dto.BonusModelData.LevelWin,
                    dto.BonusModelData.TotalWin, DiceBonusGameConstants.TotalWinTxtAnimationDuration, _simpleDigitRangeFormatter, true, false, true)
                .State.WaitState(DiceBonusGameConstants.TotalWinId, DiceBonusGameConstants.AnimState)
                .Group.End()
                .State.ChangeState(DiceBonusGameConstants.ScaleMeterId, DiceBonusGameConstants.DefaultState, false)
                .Group.Parallel(AnimationBuilder.Contracts.Builders.ParallelType.Concurrently)
                .State.ChangeState(DiceBonusGameConstants.TotalWinId, DiceBonusGameConstants.DefaultState, false)
                .State.ChangeState(DiceBonusGameConstants.TitleId, DiceBonusGameConstants.DefaultState, false)
                .Group.End()
                .General.Delay(DiceBonusGameConstants.AfterWinDelay)
                .Sound.PlaySound(DiceBonusGameConstants.SoundPlayAgainId, false);

            if (dto.State.HasFlag(MiniGameClickState.GameOver))
                AddPlayAgainGameOverAnimation(builder, dto);
            else
                AddPlayAgainContinueAnimation(dto, actionFactoryContainer, builder);
        }

        /// <summary>
        /// This method is static, so it creates its own SimpleDigitRangeFormatter instead of using
        /// the instance field; the popup receives the total win as its text_0 parameter.
        /// </summary>
        private static void AddPlayAgainGameOverAnimation(AnimationBuilder.Contracts.Builders.IAnimationBuilder builder, DiceBonusClickModel dto)
        {
            var winFormatter = new SimpleDigitRangeFormatter();
            var scaleToastParams = new Dictionary<string, object>();
            scaleToastParams.Add("text_0", winFormatter.Format(dto.BonusModelData.TotalWin));

            // Plays the losing play-again die, waits BeforeEndPopuprDelay, stops the background
            // sound, then requests the BonusEnd popup through ShowWinPopupEvent.
            builder.State.WaitState(DiceBonusGameConstants.PlayAgainDiceId, DiceBonusGameConstants.AnimLoseState)
                .State.WaitState(DiceBonusGameConstants.PlayAgainDiceId, DiceBonusGameConstants.StaticLoseState)
                .General.Delay(DiceBonusGameConstants.BeforeEndPopuprDelay)
                .Sound.StopSound(DiceBonusGameConstants.SoundBgId)
                .Event.DispatchEvent(DiceBonusGameConstants.ShowWinPopupEventId, new DefaultShowPopupRequest("BonusEnd", scaleToastParams));
        }

        /// <summary>
        /// Starts the next round: the winning play-again die plays, then the dialog is shown and
        /// held static while all dice revert to static_0. Once the dialog hides, the title, meter
        /// overlay, progress bar (0 out of ScaleMeterSize) and meter frame anim_0 return to their
        /// round-start values.
        /// </summary>
        private void AddPlayAgainContinueAnimation(DiceBonusClickModel dto, IActionFactoryContainer actionFactoryContainer, AnimationBuilder.Contracts.Builders.IAnimationBuilder builder)
        {
            builder.State.WaitState(DiceBonusGameConstants.PlayAgainDiceId, DiceBonusGameConstants.AnimWinState)
                .State.WaitState(DiceBonusGameConstants.PlayAgainDiceId, DiceBonusGameConstants.StaticWinState)
                .State.WaitState(DiceBonusGameConstants.PlayAgainDialogId, DiceBonusGameConstants.ShowState)
                .State.ChangeState(DiceBonusGameConstants.PlayAgainDialogId, DiceBonusGameConstants.StaticState, false)
                .General.Custom(BuildResetDicesAnimation(dto.BonusModelData.DiceBonusDiceItems, actionFactoryContainer))
                .State.WaitState(DiceBonusGameConstants.PlayAgainDiceId, DiceBonusGameConstants.StaticLoseState)
                .State.WaitState(DiceBonusGameConstants.PlayAgainDialogId, DiceBonusGameConstants.HideState)
                .State.ChangeState(DiceBonusGameConstants.PlayAgainDialogId, DiceBonusGameConstants.DefaultState, false)
                .State.ChangeState(DiceBonusGameConstants.TitleId, DiceBonusGameConstants.Txt0State, false)
                .State.ChangeState(DiceBonusGameConstants.ScaleMeterAnimId, DiceBonusGameConstants.DefaultState, false)
                .ProgressBar.InitProgressBar(DiceBonusGameConstants.ScaleMeterProgressId, 0f, dto.BonusModelData.ScaleMeterSize)
                .State.ChangeState(DiceBonusGameConstants.ScaleMeterId, string.Format("anim_{0}", 0), false);
        }

        /// <summary>
        /// Sets every listed die to static_0 at once, whatever its current state.
        /// </summary>
        private AbstractIntervalAction BuildResetDicesAnimation(IReadOnlyList<DiceBonusDiceItem> diceItems, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(actionFactoryContainer);

            foreach (var diceItem in diceItems)
            {
                builder.State.ChangeState(string.Format("dice_{0}", diceItem.Id), DiceBonusGameConstants.StaticLoseState, false);
            }

            return builder.Build();
        }

        /// <summary>
        /// Stuck dice change immediately, while each rolling die runs its own series inside the
        /// parallel container, so rolls overlap but start at staggered times.
        /// </summary>
        private AbstractIntervalAction BuildDicesAnimation(IReadOnlyList<DiceBonusDiceItem> diceItems, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(actionFactoryContainer);

            int animateCounter = 0;

            foreach (var item in diceItems)
            {
                // The Winning flag selects win faces for both the roll animation and the resting
                // state; otherwise lose faces are used.
                var animationState = item.State.HasFlag(DiceBonusDiceState.Winning)
                    ? DiceBonusGameConstants.AnimWinState
                    : DiceBonusGameConstants.AnimLoseState;

                var staticState = item.State.HasFlag(DiceBonusDiceState.Winning)
                    ? DiceBonusGameConstants.StaticWinState
                    : DiceBonusGameConstants.StaticLoseState;

                // Roll is tested first, so a die flagged both Roll and Stick rolls; a die with
                // neither flag gets no action and keeps its current state.
                if (item.State.HasFlag(DiceBonusDiceState.Roll))
                {
                    builder.Group.Series()
                        .General.Delay(200 * animateCounter)
                        .State.WaitState(string.Format("dice_{0}", item.Id), animationState)
                        .State.ChangeState(string.Format("dice_{0}", item.Id), staticState, false)
                        .Group.End();
                    animateCounter++;
                }
                else if (item.State.HasFlag(DiceBonusDiceState.Stick))
                {
                    builder.State.ChangeState(string.Format("dice_{0}", item.Id), staticState, false);
                }
            }

            return builder.Build();
        }

        /// <summary>
        /// Formats win amounts and the jackpot pool; one instance is shared by all builds of this
        /// builder.
        /// </summary>
        private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();
        /// <summary>
        /// Formats the scale meter labels with the ShortRangeFormatterInfos presets.
        /// </summary>
        private readonly IValueFormatter _scaleMeterValueFormatter = new RangeFormatContainer(RangeFormatterInfoPresets.ShortRangeFormatterInfos);
    }
}
