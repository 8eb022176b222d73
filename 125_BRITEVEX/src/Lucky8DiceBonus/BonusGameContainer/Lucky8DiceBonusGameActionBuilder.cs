/*
 * Builds the animation sequences for a dice bonus minigame from its start and click models. Start
 * and restore both dispatch the jackpot panel info event and then run the shared begin animation,
 * which sets the title, the total win, the progress bar, the scale meter texts and the dice faces.
 * Start also shows an intro popup and waits for a back-button click. A click response either rolls
 * the dice and advances the progress bar, possibly showing a grand popup, or, for a played-again
 * level, counts up the total win and branches into a game-over or a continue sequence. Rolling
 * dice are staggered and only one carries the rolling sound, while stuck dice are set straight to
 * their static face.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.Lucky8DiceBonus.BonusGameContainer.Dto;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Lucky8DiceBonus.BonusGameContainer
{
  using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

  internal class Lucky8DiceBonusGameActionBuilder : IMinigameActionBuilder<Lucky8DiceBonusStartModel, Lucky8DiceBonusClickModel>
  {
    private readonly IAdditionalPersonalJackpotPanelInfo _personalJackpotPanelInfo;
    /// <summary>
    /// Formats win amounts for the total-win texts, the popup texts and the grand jackpot text.
    /// </summary>
    private readonly IValueFormatter _simpleDigitRangeFormatter = (IValueFormatter) new SimpleDigitRangeFormatter();
    /// <summary>
    /// Formats the scale meter labels with the short range presets, separately from the win-amount
    /// formatter.
    /// </summary>
    private readonly IValueFormatter _scaleMeterValueFormatter = (IValueFormatter) new RangeFormatContainer(RangeFormatterInfoPresets.ShortRangeFormatterInfos);
    /// <summary>
    /// Kept for the life of the builder; picks which of five voice-over sounds plays on each roll.
    /// </summary>
    private readonly Random _random = new Random();

    public Lucky8DiceBonusGameActionBuilder(IAdditionalPersonalJackpotPanelInfo personalJackpotPanelInfo)
    {
      this._personalJackpotPanelInfo = personalJackpotPanelInfo;
    }

    /// <summary>
    /// Order matters: the panel info event goes out before the intro popup, the game state switches
    /// to ingame only after btn_back is clicked, and the background sound starts only once the
    /// popup reaches intro_hide.
    /// </summary>
    public AbstractIntervalAction BuildStartAnimation(Lucky8DiceBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
    {
      return AnimationBuilder.CreateSeries(actionFactoryContainer).Event.DispatchEvent("PersonalJackpots.AddAdditionalPanelInfo", (object) this._personalJackpotPanelInfo).State.ChangeState("popups", "intro", false).Button.WaitForClick("btn_back").State.ChangeState("game", "ingame", false).General.Custom(this.BuildBeginAnimation(dto, actionFactoryContainer)).State.WaitState("popups", "intro_hide").Sound.PlaySound("sound_bg", false).Build();
    }

    /// <summary>
    /// Same as the start sequence without the intro popup and click wait, so a resumed game goes
    /// straight to ingame.
    /// </summary>
    public AbstractIntervalAction BuildRestoreAnimation(Lucky8DiceBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
    {
      return AnimationBuilder.CreateSeries(actionFactoryContainer).Event.DispatchEvent("PersonalJackpots.AddAdditionalPanelInfo", (object) this._personalJackpotPanelInfo).State.ChangeState("game", "ingame", false).General.Custom(this.BuildBeginAnimation(dto, actionFactoryContainer)).Sound.PlaySound("sound_bg", false).Build();
    }

    /// <summary>
    /// Built in parallel, so these steps start together; the small win animation is grouped as a
    /// series so anim_init is set before the anim_{position} state.
    /// </summary>
    public AbstractIntervalAction BuildBeginAnimation(Lucky8DiceBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
    {
      // Roll mode shows title txt_0, and any other mode shows txt_1.
      string stateName = dto.BonusModelData.RollTitleMode == Lucky8DiceBonusRollTitleMode.Roll ? "txt_0" : "txt_1";
      // A zero or negative win leaves the total-win text empty instead of showing a formatted
      // zero.
      BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer).State.ChangeState("txt_title", stateName, false).Text.ChangeText("game/txt_totalWin", dto.BonusModelData.WinData.WinAmount > 0.0 ? this._simpleDigitRangeFormatter.Format(dto.BonusModelData.WinData.WinAmount) : string.Empty).State.ChangeState("progres_anim", "default", false).Group.Series().State.ChangeState("small_win_anim", "anim_init", false).State.ChangeState("small_win_anim", string.Format("anim_{0}", (object) dto.BonusModelData.ScaleMeterPosition), false).Group.End().ProgressBar.InitProgressBar("progress", (float) dto.BonusModelData.ScaleMeterPosition, (float) dto.BonusModelData.ScaleMeterSize).General.Custom(this.BuildDicesAnimation(dto.BonusModelData.DiceBonusDiceItems, actionFactoryContainer));
      // Skips the last value: with nine values, labels txt_scaleMeter_0 to txt_scaleMeter_7 are
      // set.
      for (int index = 0; index < dto.ScaleMeterValues.Count - 1; ++index)
        animationBuilder.Text.ChangeText(string.Format("txt_scaleMeter_{0}", (object) index), this._scaleMeterValueFormatter.Format(dto.ScaleMeterValues[index]));
      // Only in Grand launch mode is index 8 shown as the grand jackpot text, so this path needs
      // at least nine scale meter values.
      if (dto.BonusModelData.WinData.BonusGameInfo.LaunchMode == BonusLaunchModes.Grand)
        animationBuilder.Text.ChangeText("lucky8dice_bonus_grand_jackpot_txt", this._simpleDigitRangeFormatter.Format(dto.ScaleMeterValues[8]));
      return animationBuilder.Build();
    }

    /// <summary>
    /// Only shortcut actions add a step, switching help_pages to the state mapped for the chosen
    /// item; any other action yields an empty series.
    /// </summary>
    public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
    {
      BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
      if (userChoice.UserActionType == UserActionType.Shortcut)
        animationBuilder.State.ChangeState("help_pages", Lucky8DiceBonusGameConstants.InteractItemsMapping[userChoice.UserChoose], false);
      return animationBuilder.Build();
    }

    public AbstractIntervalAction BuildClickResponseAnimation(Lucky8DiceBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
    {
      // Hide state for the current title, chosen the same way as in the begin animation.
      string stateName = dto.BonusModelData.RollTitleMode == Lucky8DiceBonusRollTitleMode.Roll ? "hide_0" : "hide_1";
      BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
      // A played-again level returns early, so no dice roll or progress move is added for it.
      if (dto.BonusModelData.Lucky8DiceBonusLevelType == Lucky8DiceBonusLevelType.PlayedAgain)
      {
        this.AddBeforePlayAgainAnimation(dto, actionFactoryContainer, animationBuilder);
        return animationBuilder.Build();
      }
      // Hides the title, plays one of voice_over_0 to voice_over_4 at random, then rolls the dice.
      animationBuilder.State.ChangeState("txt_title", stateName, false).Sound.PlaySound(string.Format("voice_over_{0}", (object) this._random.Next(5)), false).General.Custom(this.BuildDicesAnimation(dto.BonusModelData.DiceBonusDiceItems, actionFactoryContainer));
      if (dto.BonusModelData.ProgressMoved)
      {
        // Duration scales with the distance moved: going from 2 to 5 gives 3 * 200 = 600.
        int time = (dto.BonusModelData.ScaleMeterPosition - dto.BonusModelData.ScaleMeterPreviousPosition) * 200;
        // Restarts bg_anim by passing through default first, resets the small win animation, and
        // returns the progress overlay to default after the bar moves.
        animationBuilder.State.ChangeState("bg_anim", "default", false).State.ChangeState("bg_anim", "anim", false).State.ChangeState("small_win_anim", "anim_init", false).State.ChangeState("progres_anim", "show", false).ProgressBar.MoveProgressBar("progress", (float) dto.BonusModelData.ScaleMeterPreviousPosition, (float) dto.BonusModelData.ScaleMeterPosition, time).State.ChangeState("progres_anim", "default", false);
        // A jackpot win waits out the grandJackpot animation, counts the level win up from zero in
        // the grand popup over 1000, closes the jackpot popups and waits for btn_backToGame_grand;
        // otherwise a position-specific sound and small win state play.
        if (dto.BonusModelData.IsJackpotWin)
          animationBuilder.Sound.PlaySound("jackpot_sound", false).State.WaitState("grandJackpot", "anim").State.ChangeState("grandJackpot", "default", false).State.ChangeState("popups", "grand", false).Text.AnimateTextProgress("popups/txt_totalWin", 0.0, dto.BonusModelData.LevelWin, 1000, this._simpleDigitRangeFormatter).Event.DispatchEvent("PersonalJackpots.CloseAllPopups").Button.WaitForClick("btn_backToGame_grand").State.ChangeState("popups", "grand_hide", false);
        else
          animationBuilder.Sound.PlaySound(string.Format("progress_sound_{0}", (object) dto.BonusModelData.ScaleMeterPosition), false).State.ChangeState("small_win_anim", string.Format("anim_{0}", (object) dto.BonusModelData.ScaleMeterPosition), false);
        // After any progress move the title ends on txt_1, whatever the roll mode.
        animationBuilder.State.ChangeState("txt_title", "txt_1", false);
      }
      return animationBuilder.Build();
    }

    /// <summary>
    /// Appends to the caller's builder instead of building its own, so the caller's Build includes
    /// these steps.
    /// </summary>
    private void AddBeforePlayAgainAnimation(Lucky8DiceBonusClickModel dto, IActionFactoryContainer actionFactoryContainer, BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder builder)
    {
      // Counts the total win up from its value before this level's win: WinAmount 500 with
      // LevelWin 200 animates 300 to 500. Then it resets the small win and the title, waits 1000
      // and plays a random voice-over.
      builder.Group.Parallel().Sound.PlaySound("total_win_sound", false).Text.AnimateTextProgress("game/txt_totalWin", dto.BonusModelData.WinData.WinAmount - dto.BonusModelData.LevelWin, dto.BonusModelData.WinData.WinAmount, 1000, this._simpleDigitRangeFormatter).State.WaitState("total_win_anim", "anim").Group.End().State.ChangeState("small_win_anim", "default", false).State.ChangeState("small_win_anim", "anim_init", false).Group.Parallel().State.ChangeState("total_win_anim", "default", false).State.ChangeState("txt_title", "default", false).Group.End().General.Delay(1000).Sound.PlaySound(string.Format("voice_over_{0}", (object) this._random.Next(5)), false);
      // GameOver is tested as a flag, so the game-over branch is taken even when other state flags
      // are also set.
      if (dto.State.HasFlag((Enum) MiniGameClickState.GameOver))
        this.AddPlayAgainGameOverAnimation(builder, dto);
      else
        this.AddPlayAgainContinueAnimation(dto, actionFactoryContainer, builder);
    }

    /// <summary>
    /// Shows the losing play-again item, stops the background sound and removes the jackpot panel
    /// info; BonusGameFinishedWithPrize with the win data is dispatched only after
    /// btn_backToGame_win is clicked and the popup reaches win_hide.
    /// </summary>
    private void AddPlayAgainGameOverAnimation(BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder builder, Lucky8DiceBonusClickModel dto)
    {
      builder.State.WaitState("item_play_again", "anim_lose").State.WaitState("item_play_again", "static_0").General.Delay(2000).Sound.StopSound("sound_bg").Event.DispatchEvent("PersonalJackpots.RemoveAdditionalPanelInfo", (object) new string[] { "DisposeLucky8DiceJackpotPanel" }).Text.ChangeText("popups/txt_totalWin", this._simpleDigitRangeFormatter.Format(dto.BonusModelData.WinData.WinAmount)).State.ChangeState("popups", "win", false).Button.WaitForClick("btn_backToGame_win").State.ChangeState("game", "default", false).State.WaitState("popups", "win_hide").Event.DispatchEvent("BonusGameFinishedWithPrize", (object) dto.BonusModelData.WinData);
    }

    /// <summary>
    /// Shows the winning play-again item, resets every die to static_0, and restarts the progress
    /// bar at 0 with title txt_0 and small win anim_0 for the next round.
    /// </summary>
    private void AddPlayAgainContinueAnimation(Lucky8DiceBonusClickModel dto, IActionFactoryContainer actionFactoryContainer, BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder builder)
    {
      builder.State.WaitState("item_play_again", "anim_win").State.WaitState("item_play_again", "static_1").State.WaitState("play_again", "show").State.ChangeState("play_again", "static", false).General.Custom(this.BuildResetDicesAnimation(dto.BonusModelData.DiceBonusDiceItems, actionFactoryContainer)).State.WaitState("item_play_again", "static_0").State.WaitState("play_again", "hide").State.ChangeState("play_again", "default", false).State.ChangeState("txt_title", "txt_0", false).State.ChangeState("progres_anim", "default", false).ProgressBar.InitProgressBar("progress", 0.0f, (float) dto.BonusModelData.ScaleMeterSize).State.ChangeState("small_win_anim", "anim_0", false);
    }

    /// <summary>
    /// Every die, whatever its state, goes to static_0 in parallel.
    /// </summary>
    private AbstractIntervalAction BuildResetDicesAnimation(IReadOnlyList<Lucky8DiceBonusDiceItem> diceItems, IActionFactoryContainer actionFactoryContainer)
    {
      BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
      foreach (Lucky8DiceBonusDiceItem diceItem in (IEnumerable<Lucky8DiceBonusDiceItem>) diceItems)
        animationBuilder.State.ChangeState(string.Format("dice_{0}", (object) diceItem.Id), "static_0", false);
      return animationBuilder.Build();
    }

    /// <summary>
    /// Each rolling die gets a series delayed by 200 per earlier rolling die, so the third roller
    /// starts at 400. Stuck dice are set directly to their static face, and dice with neither flag
    /// get no step.
    /// </summary>
    private AbstractIntervalAction BuildDicesAnimation(IReadOnlyList<Lucky8DiceBonusDiceItem> diceItems, IActionFactoryContainer actionFactoryContainer)
    {
      BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
      int rollingDiceCount = 0;
      // The last rolling item's Id decides which roller carries the rolling sound; with no rolling
      // dice no sound is played.
      int lastItemId = diceItems.Where<Lucky8DiceBonusDiceItem>((Func<Lucky8DiceBonusDiceItem, bool>) (i => i.State.HasFlag((Enum) Lucky8DiceBonusDiceState.Roll))).Select<Lucky8DiceBonusDiceItem, int>((Func<Lucky8DiceBonusDiceItem, int>) (i => i.Id)).LastOrDefault<int>();
      foreach (Lucky8DiceBonusDiceItem diceItem in (IEnumerable<Lucky8DiceBonusDiceItem>) diceItems)
      {
        // Winning selects static_1 and anything else static_0; this is used only for stuck dice.
        string itemStateName = diceItem.State.HasFlag((Enum) Lucky8DiceBonusDiceState.Winning) ? "static_1" : "static_0";
        // Roll is checked before Stick, so a die with both flags is animated as rolling.
        if (diceItem.State.HasFlag((Enum) Lucky8DiceBonusDiceState.Roll))
        {
          animationBuilder.Group.Series().General.Delay(200 * rollingDiceCount).Sound.PlaySound("dice_rolling_start", false).General.Custom(this.AnimAndPlaySoundItems(diceItem, lastItemId == diceItem.Id, actionFactoryContainer)).Group.End();
          // Counts only rolling dice, so non-rolling dice add nothing to the stagger delay.
          ++rollingDiceCount;
        }
        else if (diceItem.State.HasFlag((Enum) Lucky8DiceBonusDiceState.Stick))
          animationBuilder.State.ChangeState(string.Format("dice_{0}", (object) diceItem.Id), itemStateName, false);
      }
      return animationBuilder.Build();
    }

    /// <summary>
    /// Runs the sound track and the die animation in parallel, so the sound never holds back the
    /// die's result state.
    /// </summary>
    private AbstractIntervalAction AnimAndPlaySoundItems(Lucky8DiceBonusDiceItem item, bool needPlaySound, IActionFactoryContainer actionFactoryContainer)
    {
      return AnimationBuilder.CreateParallel(actionFactoryContainer).General.Custom(this.PlayRollingSound(needPlaySound, actionFactoryContainer)).General.Custom(this.AnimRollItem(item, actionFactoryContainer)).Build();
    }

    /// <summary>
    /// Without the flag this builds an empty series; with it the loop sound runs for 1900 and is
    /// stopped before the end sound plays.
    /// </summary>
    private AbstractIntervalAction PlayRollingSound(bool needPlaySound, IActionFactoryContainer actionFactoryContainer)
    {
      BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
      if (needPlaySound)
        animationBuilder.Sound.PlaySound("dice_rolling_sound", false).General.Delay(1900).Sound.StopSound("dice_rolling_sound").Sound.PlaySound("dice_rolling_end", false);
      return animationBuilder.Build();
    }

    /// <summary>
    /// Waits for the win or lose roll animation to finish, then leaves the die on the matching
    /// static face.
    /// </summary>
    private AbstractIntervalAction AnimRollItem(Lucky8DiceBonusDiceItem winItem, IActionFactoryContainer actionFactoryContainer)
    {
      string stateName = winItem.State.HasFlag((Enum) Lucky8DiceBonusDiceState.Winning) ? "anim_win" : "anim_lose";
      string str = winItem.State.HasFlag((Enum) Lucky8DiceBonusDiceState.Winning) ? "static_1" : "static_0";
      return AnimationBuilder.CreateSeries(actionFactoryContainer).State.WaitState(string.Format("dice_{0}", (object) winItem.Id), stateName).State.ChangeState(string.Format("dice_{0}", (object) winItem.Id), str, false).Build();
    }
  }
}
