/*
 * Turns the bonus game's start, restore, click and click-response data into animation action
 * trees. It chains state, text, sound, button and event steps on an AnimationBuilder and returns
 * the built action. Start and restore both write the initial texts through AppendInitValuesSetting
 * and run the intro through AppendInitAnimations; restore also puts back the progress already
 * revealed before queuing a voice-over. Each item click waits on a voice-over element and resets
 * it. The response either reveals the pick and queues the next in-game voice-over, or, when the
 * game is finished, plays the win row, the total multiplier count-up and the end popup. The
 * _isStartVo flag is set by the start animation and cleared by the first item click; it is the
 * only state carried between calls, and it picks which voice-over element a click waits on.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BastilleBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using System;
using System.Collections.Generic;

namespace BRITEVEX.BastilleBonus.BonusGameContainer
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class BastilleBonusActionBuilder : IMinigameActionBuilder<BastilleBonusStartModel, BastilleBonusClickModel>
    {
        /// <summary>
        /// Formats the average bet, the total multiplier and the win amount wherever they are
        /// written as text, including the three parts of the end-popup formula.
        /// </summary>
        private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();

        /// <summary>
        /// Formats only the per-combination multiplier labels, using the
        /// SimpleAfterMultiplierRangeFormatContainer preset, so these labels can be formatted
        /// differently from the total multiplier.
        /// </summary>
        private readonly IValueFormatter _multiplierRangeFormatContainer =
            new RangeFormatContainer(RangeFormatterInfoPresets.SimpleAfterMultiplierRangeFormatContainer);
        
        /// <summary>
        /// One generator per builder instance, shared by both voice-over pickers, so successive
        /// picks come from one sequence instead of a new seed each time.
        /// </summary>
        private readonly Random _random;

        /// <summary>
        /// True from BuildStartAnimation until the first item click; BuildClickAnimation reads it
        /// to choose between the start voice-over element and the in-game one as the element to
        /// wait for. Info clicks leave it unchanged.
        /// </summary>
        private bool _isStartVo;

        public BastilleBonusActionBuilder()
        {
            _random = new Random();
        }
        
        /// <summary>
        /// Builds a series: initial texts, then the start popup is shown, the start button click is
        /// awaited and the popup returns to default, followed by the intro and a random start
        /// voice-over. Setting _isStartVo here makes the next item click wait on the start
        /// voice-over element.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(BastilleBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            _isStartVo = true;
            
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            
            AppendInitValuesSetting(builder, dto);
            
            // The button wait sits between the two popup states, so the intro cannot begin until
            // the start button is clicked.
            builder.State.WaitState(
                    BastilleBonusConstants.StartPopupId,
                    "show")
                .Button.WaitForClick(BastilleBonusConstants.StartButtonId)
                .State.WaitState(
                    BastilleBonusConstants.StartPopupId,
                    "default");
            
            AppendInitAnimations(builder);

            PlayStartVoiceOvers(builder);

            return builder.Build();
        }

        /// <summary>
        /// Rebuilds the screen of a game resumed part way through. Unlike the start path there is
        /// no popup or button wait, and the steps go onto a parallel root. Already matched sets and
        /// selected items are put back into their static states before an in-game voice-over is
        /// queued.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(BastilleBonusStartModel dto, 
            IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateParallel(actionFactoryContainer);

            AppendInitValuesSetting(builder, dto);
            
            AppendInitFeaturesProgress(builder, dto.Combinations, dto.ActualItems);
            
            AppendInitAnimations(builder);
            
            PlayInGameVoiceOvers(builder);
            
            return builder.Build();
        }

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            // These literal ids equal StartVoiceOvers and InGameVoiceOvers. The value is read
            // before _isStartVo is cleared below, so the first item click after the start
            // animation waits on sound_randomSet_0 and later clicks wait on sound_randomSet_1.
            var timerStatePostfix = _isStartVo ? "sound_randomSet_0" : "sound_randomSet_1";
            
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // Info clicks only toggle the help page and return early, so they neither clear
            // _isStartVo nor touch any voice-over.
            if (userChoice.UserActionType == UserActionType.AdditionalInfoClick)
            {
                // UserChoose 0 opens help: wait for the button's down state, disable the button,
                // then show the page. Any other value hides the page and sets the button back to
                // up.
                if (userChoice.UserChoose == 0)
                {
                    builder.Group.Series()
                        .State.WaitState(string.Format("btn_moreInfo", userChoice.UserChoose), "down")
                        .State.ChangeState(
                            string.Format("btn_moreInfo", userChoice.UserChoose),
                            "disable",
                            false)
                        .State.WaitState(
                            "helpPage",
                            "show")
                        .Group.End();
                    
                    return builder.Build();
                }
                
                builder.Group.Series()
                    .State.WaitState(
                        "helpPage",
                        "hide")
                    .State.ChangeState(
                        string.Format("btn_moreInfo", userChoice.UserChoose),
                        "up",
                        false)
                    .Group.End();
                
                return builder.Build();
            }
            
            // Cleared before building, so this click and every later item click use the in-game
            // voice-over element.
            _isStartVo = false;
            
            // The item's down state runs in parallel with a series that waits on the current
            // voice-over element through WaitActiveState with the timer_ prefix, then returns that
            // element to default.
            builder.Group.Parallel()
                .State.WaitState(
                    string.Format("item_{0}", userChoice.UserChoose),
                    "down")
                .Group.Series()
                    .State.WaitActiveState(timerStatePostfix, BastilleBonusConstants.VoiceOversTimerStatePattern, true)
                    .State.ChangeState(
                        timerStatePostfix,
                        "default",
                        false)
                    .Group.End()
                .Group.End();

            return builder.Build();
        }

        /// <summary>
        /// Builds the animation for the server's answer to a pick. When the game is not finished
        /// this is only the pick reveal and a new in-game voice-over. When finished it plays the
        /// reveal, dimming, win row, lightning and total multiplier count-up, waits
        /// DelayBeforeFinishPopup, and stops the background sound and the in-game voice-over. It
        /// then shows the end popup, and the series ends only after the back-to-game click, the
        /// BonusGameFinishedWithPrize event and the popup's return to default.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(BastilleBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // The pick prompt is dimmed first, ahead of the final reveal in the series.
            if (dto.State == MiniGameClickState.GameFinished)
            {
                builder.State.ChangeState(
                    BastilleBonusConstants.PickStampsTextId,
                    "dim",
                    false);
            }
            
            AppendSelectedItemAnimations(builder, dto.SelectedItemId, dto.ActiveFeatureId, dto.MatchedCombinations);
            
            if (dto.State == MiniGameClickState.GameFinished)
            {
                AppendDimmedItemsAnimation(builder, dto.DimmedItems);
                
                AppendWinRowAnimation(builder, dto.WinCombination, dto.ActualItems);
            
                var lightning = string.Format(BastilleBonusConstants.LightningPattern,
                    dto.WinCombination.Id);
                builder.State.WaitState(lightning, "play");

                // Counts the total multiplier text up from 0 to dto.TotalMultiplier with a
                // duration argument of 200, using the same formatter as the static total text.
                builder.Text.AnimateTextProgress(
                    BastilleBonusConstants.TotalMultiplierId,
                    0,
                    dto.TotalMultiplier,
                    200,
                    _simpleDigitRangeFormatter,
                    true,
                    false,
                    true);

                builder.General.Delay(BastilleBonusConstants.DelayBeforeFinishPopup);
                
                builder.Sound.StopSound(BastilleBonusConstants.BgSound);
                
                builder.State.ChangeState(
                    BastilleBonusConstants.InGameVoiceOvers,
                    "default",
                    false)
                    ;
                    
                // Ticket games add the ticket's intro state and the ProgressMapLevelUp event ahead
                // of the end popup.
                if (dto.IsTicketGame)
                {
                    builder.State.ChangeState(
                            BastilleBonusConstants.TicketId,
                            "intro",
                            false)
                        .Event.DispatchEvent(
                            "ProgressMapLevelUp");
                }

                // Non-slot launches put the bet state on the total prize element and other
                // launches the average_bet state, matching the bet state that
                // AppendInitValuesSetting puts on the label.
                var totalBetId = dto.IsNonSlotLaunch 
                    ? BastilleBonusConstants.BetStateId 
                    : BastilleBonusConstants.AverageBetId;
                
                // The formula text follows the pattern AverageBet x TotalMultiplier = WinAmount,
                // with each number passed through the formatter; values 2, 15 and 30 fill it as 2
                // x 15 = 30 before formatting. It is written, together with the total win text,
                // before the popup's show state is awaited.
                builder
                    .Text.ChangeText(
                        "formula_txt",
                        $"{_simpleDigitRangeFormatter.Format(dto.AverageBet)} x {_simpleDigitRangeFormatter.Format(dto.TotalMultiplier)} = {_simpleDigitRangeFormatter.Format(dto.WinData.WinAmount)}")
                    .Text.ChangeText(
                        "txt_totalWin", 
                        _simpleDigitRangeFormatter.Format(dto.WinData.WinAmount))
                    .State.ChangeState(
                        string.Format(BastilleBonusConstants.ShinePattern, dto.WinCombination.Id),
                        "default",
                        false)
                    .State.ChangeState(
                        BastilleBonusConstants.TotalPrizeId,
                        totalBetId,
                        false)
                    .State.WaitState(
                        BastilleBonusConstants.EndPopupId,
                        "show")
                    .Button.WaitForClick(
                        BastilleBonusConstants.BackToGameButtonId)
                    .Event.DispatchEvent(
                        "BonusGameFinishedWithPrize",
                        dto.WinData)
                    .State.ChangeState(
                        BastilleBonusConstants.EndPopupId,
                        "default",
                        false)
                    ;
                
                return builder.Build();
            }
            
            // Non-final picks end here, queuing another random in-game voice-over after the
            // reveal.
            PlayInGameVoiceOvers(builder);
            
            return builder.Build();
        }

        /// <summary>
        /// Opens a parallel group that writes each combination's multiplier into
        /// txt_multiplier_{Id}, switches the average bet label to the bet state on non-slot
        /// launches, and writes the average bet and total multiplier texts. An empty combination
        /// list only skips the multiplier labels. The group is closed at the end, so the caller's
        /// root receives it as a single step.
        /// </summary>
        private void AppendInitValuesSetting(IAnimationBuilder builder, BastilleBonusStartModel dto)
        {
            builder.Group.Parallel();
            
            foreach (var combination in dto.Combinations)
            {
                var multiplier = _multiplierRangeFormatContainer.Format(combination.Multiplier);
                var multiplierId = string.Format(BastilleBonusConstants.MultiplierIdPattern, combination.Id);

                builder.Text.ChangeText(multiplierId, multiplier);
            }

            if (dto.IsNonSlotLaunch)
            {
                builder.State.ChangeState(BastilleBonusConstants.AverageBetLabelId, BastilleBonusConstants.BetStateId, false);
            }
            
            builder
                .Text.ChangeText(
                    BastilleBonusConstants.AverageBetLabelId, 
                    _simpleDigitRangeFormatter.Format(dto.AverageBet))
                .Text.ChangeText(
                    BastilleBonusConstants.TotalMultiplierId, 
                    _simpleDigitRangeFormatter.Format(dto.TotalMultiplier))
                .Group.End();
        }

        /// <summary>
        /// Starts the background sound, then waits for the main element's transition state and then
        /// its game state; on a series root these come after the steps appended before them.
        /// </summary>
        private static void AppendInitAnimations(IAnimationBuilder builder)
        {
            builder
                .Sound.PlaySound(BastilleBonusConstants.BgSound, false)
                .State.WaitState(BastilleBonusConstants.BonusMainElement, "transition")
                .State.WaitState(BastilleBonusConstants.BonusMainElement, "game");
        }

        /// <summary>
        /// Restores progress in one parallel group. Each matched feature of each combination puts
        /// item_set_{combinationId}_{featureId} into static, and each selected item puts item_{Id}
        /// into static_{Feature}; unselected items are left as they are. Example: combination 3
        /// with matched features 0 and 2 sets item_set_3_0 and item_set_3_2.
        /// </summary>
        private static void AppendInitFeaturesProgress(IAnimationBuilder builder, 
            List<BastilleBonusCombination> combinations, List<BastilleBonusItem> actualItems)
        {
            builder.Group.Parallel();

            foreach (var combination in combinations)
            {
                foreach (var featureId in combination.MatchedFeatures)
                {
                    var matchedCombinationFeatureId = string.Format(BastilleBonusConstants.ItemSetPattern,
                        combination.Id, featureId);
                    builder.State.ChangeState(matchedCombinationFeatureId, "static", false);
                }
            }

            foreach (var item in actualItems)
            {
                if (item.Selected)
                {
                    var itemId = string.Format("item_{0}", item.Id);
                    var itemStaticState = string.Format(BastilleBonusConstants.StaticStatePattern, item.Feature);
                    
                    builder.State.ChangeState(itemId, itemStaticState, false);
                }
            }
            
            builder.Group.End();
        }

        /// <summary>
        /// Inside one parallel group it plays the reveal sound and runs the picked item through
        /// win_{feature} then static_{feature}. For each matched combination it runs
        /// item_set_{combination}_{feature} through win then static, all with the active feature
        /// id. Example: item 4, feature 1 and matched combinations 2 and 7 animate item_4 with
        /// win_1 and static_1, plus item_set_2_1 and item_set_7_1. An empty matchedCombinations
        /// leaves only the sound and the item reveal.
        /// </summary>
        private static void AppendSelectedItemAnimations(IAnimationBuilder builder, int selectedItemId,
            int activeFeatureId, int[] matchedCombinations)
        {
            builder
                .Group.Parallel()
                .Sound.PlaySound(BastilleBonusConstants.PickRevealSound, true)
                .Group.Series()
                    .State.WaitState(
                        string.Format("item_{0}", selectedItemId),
                        string.Format(BastilleBonusConstants.WinStatePattern, activeFeatureId))
                    .State.ChangeState(
                        string.Format("item_{0}", selectedItemId),
                        string.Format(BastilleBonusConstants.StaticStatePattern, activeFeatureId),
                        false)
                    .Group.End();

            foreach (var combination in matchedCombinations)
            {
                var activeItemSetFeature = string.Format(BastilleBonusConstants.ItemSetPattern,
                    combination,
                    activeFeatureId);

                builder.Group.Series()
                    .State.WaitState(activeItemSetFeature, "win")
                    .State.ChangeState(
                        activeItemSetFeature,
                        "static",
                        false)
                    .Group.End();
            }
            
            // Closes the parallel group opened at the top of the chain, after the loop has added
            // its series.
            builder.Group.End();
        }

        /// <summary>
        /// Runs the winning row's win state, its shine's show state and win_all on each of the
        /// row's matched feature sets at the same time, in one parallel group.
        /// </summary>
        private static void AppendWinRowAnimation(IAnimationBuilder builder,
            BastilleBonusCombination winCombination, List<BastilleBonusItem> actualItems)
        {
            var winCombinationRow = string.Format(BastilleBonusConstants.RowPattern,
                winCombination.Id);
            var winningCombinationShine = string.Format(BastilleBonusConstants.ShinePattern,
                winCombination.Id);

            builder
                .Group.Parallel()
                .State.WaitState(winCombinationRow, "win")
                .State.WaitState(winningCombinationShine, "show");

            foreach (var featureId in winCombination.MatchedFeatures)
            {
                var matchedCombinationFeatureId = string.Format(BastilleBonusConstants.ItemSetPattern,
                    winCombination.Id, featureId);
                builder.State.WaitState(matchedCombinationFeatureId, BastilleBonusConstants.WinAllStateId);
            }

            builder.Group.End();
        }

        /// <summary>
        /// Waits, in parallel, for every dimmed item to reach the dim_{Feature} state of its own
        /// feature; an empty list yields an empty group.
        /// </summary>
        private void AppendDimmedItemsAnimation(IAnimationBuilder builder, List<BastilleBonusItem> dimmedItems)
        {
            builder.Group.Parallel();

            foreach (var dimmedItem in dimmedItems)
            {
                var dimmedItemState = string.Format(BastilleBonusConstants.DimStatePattern, dimmedItem.Feature);
                builder.State.WaitState(string.Format("item_{0}", dimmedItem.Id), dimmedItemState);
            }
            
            builder.Group.End();
        }
        
        /// <summary>
        /// Delays by DelayBeforeVo, then moves the start voice-over element into a random timer_
        /// state; Next(1, 8) excludes the upper bound, so it picks timer_1 to timer_7.
        /// </summary>
        private void PlayStartVoiceOvers(IAnimationBuilder builder)
        {
            var nextTimerState = string.Format(BastilleBonusConstants.VoiceOversTimerPattern,
                _random.Next(1, BastilleBonusConstants.StartVoiceOversAmount));
            
            builder
                .General.Delay(BastilleBonusConstants.DelayBeforeVo)
                .State.ChangeState(BastilleBonusConstants.StartVoiceOvers, nextTimerState, false);
        }
        
        /// <summary>
        /// Works like the start picker but uses the in-game element and Next(1, 10), which gives
        /// timer_1 to timer_9.
        /// </summary>
        private void PlayInGameVoiceOvers(IAnimationBuilder builder)
        {
            var nextTimerState = string.Format(BastilleBonusConstants.VoiceOversTimerPattern,
                _random.Next(1, BastilleBonusConstants.InGameVoiceOversAmount));

            builder
                .General.Delay(BastilleBonusConstants.DelayBeforeVo)
                .State.ChangeState(BastilleBonusConstants.InGameVoiceOvers, nextTimerState, false);
        }
    }
}
