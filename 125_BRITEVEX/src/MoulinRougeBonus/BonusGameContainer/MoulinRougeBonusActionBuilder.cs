/*
 * Turns the bonus game's start, restore, click and click-response models into animation sequences
 * for one mini-game instance. Each Build method creates a fresh series builder, appends steps
 * through the private helpers and returns the built action. The helpers read and write the same
 * scene node ids, such as progress_{set}_{slot}, multiplier_{set}, item_{i} and the voice-over
 * nodes, so ids used in one step must match those used in another. The only state kept between
 * calls is _isStartVo, which BuildStartAnimation sets and the first wheel click clears;
 * BuildClickAnimation reads it to pick the voice-over node to reset.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MoulinRougeBonus.BonusGameContainer.Models;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.MoulinRougeBonus.BonusGameContainer
{
    public class MoulinRougeBonusActionBuilder : IMinigameActionBuilder<MoulinRougeBonusStartModel, MoulinRougeBonusClickModel>
    {
        /// <summary>
        /// Shared with the configuration that created this builder; it supplies the optional
        /// dynamic start, main and end backgrounds, and AppendFinishAnimations appends its clean-up
        /// actions.
        /// </summary>
        private readonly MfeBackgroundHandler _mfeBackgroundHandler;
        private readonly Random _random;
        /// <summary>
        /// True after BuildStartAnimation and until the first wheel-spinning click, so
        /// BuildClickAnimation resets sound_randomSet_0 (start voice-overs) rather than
        /// sound_randomSet_1. BuildRestoreAnimation does not set it, so a restored game keeps false
        /// and uses set 1.
        /// </summary>
        private bool _isStartVo;

        /// <summary>
        /// Formats multiplier values for the multiplier_{set} text nodes, both at init and when a
        /// flying item lands.
        /// </summary>
        private readonly IValueFormatter _multiplierRangeFormatContainer =
            new RangeFormatContainer(RangeFormatterInfoPresets.SimpleAfterMultiplierRangeFormatContainer);

        /// <summary>
        /// Formats plain numbers: average bet, total multiplier and win amount.
        /// </summary>
        private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();


        public MoulinRougeBonusActionBuilder(MfeBackgroundHandler mfeBackgroundHandler)
        {
            // One Random per builder instance feeds PlayRandomVoiceOvers.
            _random = new Random();
            _mfeBackgroundHandler = mfeBackgroundHandler;
        }

        public AbstractIntervalAction BuildStartAnimation(MoulinRougeBonusStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            _isStartVo = true;
            var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);
            AppendInitValuesSetting(builder, dto);

            // The dynamic background is added only when the handler has one; the static layer is
            // hidden only in that case, so the static layer stays visible otherwise.
            if (_mfeBackgroundHandler.IsAvailable("start_bg"))
            {
                builder.Hierarchy.AddNode("start_bg_dynamic", _mfeBackgroundHandler.GetBackground("start_bg"))
                    .State.ChangeState("start_bg_static", "hide", false);
            }

            // The game waits for the start popup and its button click before the main scene
            // transition in AppendInitAnimations runs.
            builder.State.WaitState("start_popup", "show")
                .Button.WaitForClick("btn_start")
                .State.WaitState("start_popup", "default");
            AppendInitAnimations(builder, true);
            PlayRandomVoiceOvers(builder, "sound_randomSet_0", 8);
            return builder.Build();
        }

        public AbstractIntervalAction BuildRestoreAnimation(MoulinRougeBonusStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);
            AppendInitValuesSetting(builder, dto);
            // Restore differs from start by re-lighting saved set progress and skipping the start
            // popup.
            AppendInitSetsProgress(builder, dto.SetsProgress);
            AppendInitAnimations(builder, true);
            PlayRandomVoiceOvers(builder, "sound_randomSet_1", 10);
            return builder.Build();
        }

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Read before _isStartVo may be cleared below, so the first spin after a start still
            // resets the start voice-over set.
            var backgroundSound = _isStartVo ? "sound_randomSet_0" : "sound_randomSet_1";
            var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);
            if (userChoice.UserActionType == UserActionType.InfoButton)
            {
                // UserChoose 0 opens the help page and disables the info button; any other value
                // closes the page and brings the button back up.
                if (userChoice.UserChoose == 0)
                {
                    builder.Group.Series()
                        .State.WaitState($"btn_moreInfo", "down")
                        .State.ChangeState($"btn_moreInfo", "disable", false)
                        .State.WaitState("helpPage", "show")
                        .Group.End();
                }
                else
                {
                    builder.Group.Series()
                        .State.WaitState("helpPage", "hide")
                        .State.ChangeState($"btn_moreInfo", "up", false)
                        .Group.End();
                }
            }
            else
            {
                _isStartVo = false;
                // The three wheels start 400 ms apart; the voice-over node is then waited on and
                // set back to default so it stops before results arrive.
                builder.State.ChangeState("txt_touch_anywhere", "default", false)
                    .State.WaitState("point", "anim_down")
                    .Wheel.Start("item_0").General.Delay(400)
                    .Wheel.Start("item_1").General.Delay(400)
                    .Wheel.Start("item_2")
                    .State.WaitActiveState(backgroundSound, "timer_", true)
                    .State.ChangeState(backgroundSound, "default", false);
            }

            return builder.Build();
        }

        public AbstractIntervalAction BuildClickResponseAnimation(MoulinRougeBonusClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Filled in step order so index i later matches wheel item_{i}, pin_center_{i} and
            // dto.WinSectors[i].
            var winSetIds = new List<string>();
            var winProgressTargets = new List<string>();
            var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);

            // All fly items are placed on their pins in parallel before any wheel stops.
            builder.Group.Parallel();
            for (var i = 0; i < dto.RoundSteps.Length; i++)
            {
                var winSetId = dto.RoundSteps[i].SetId;
                var setProgress = dto.RoundSteps[i].SetProgress;
                var flyItem = GetFlyItemId(winSetId, i);
                winSetIds.Add(flyItem);

                var winProgressTarget = GetWinProgressTarget(winSetId, setProgress);
                winProgressTargets.Add(winProgressTarget);
                var pinPoint = $"pin_center_{i}";
                builder.Position.ChangePosition(flyItem, pinPoint, true);
            }

            builder.Group.End();

            builder.Group.Parallel();
            // Each step runs in its own series delayed 300 ms times its index: with three steps,
            // wheels stop at 0, 300 and 600 ms. dto.WinSectors needs at least as many entries as
            // RoundSteps.
            for (var i = 0; i < winSetIds.Count; i++)
            {
                builder.Group.Series();
                builder.General.Delay(300 * i);
                builder.Wheel.Stop($"item_{i}", dto.WinSectors[i]);
                AppendFlyMultiplier(builder, winSetIds[i], winProgressTargets[i], dto.RoundSteps[i]);
                builder.Group.End();
            }

            builder.Group.End();

            // On End the prompt is dimmed and the finish popup follows; otherwise a new voice-over
            // is picked and the touch prompt and pointer are played again for the next click.
            if (dto.State == MiniGameClickState.End)
            {
                builder.State.ChangeState("txt_touch_anywhere", "dim", false);
                AppendFinishAnimations(builder, dto);
            }
            else
            {
                PlayRandomVoiceOvers(builder, "sound_randomSet_1", 10);
                builder.State.WaitState("txt_touch_anywhere", "anim")
                       .State.ChangeState("txt_touch_anywhere", "shine", false)
                       .State.WaitState("point", "anim_up")
                       .State.ChangeState("point", "static_down", false);
            }

            return builder.Build();
        }

        /// <summary>
        /// Every caller passes true, so the pointer's anim_up state is waited on before
        /// static_down.
        /// </summary>
        private void AppendInitAnimations(IAnimationBuilder builder, bool isStart = false)
        {
            if (_mfeBackgroundHandler.IsAvailable("main_bg"))
            {
                builder.Hierarchy.AddNode("main_bg_dynamic", _mfeBackgroundHandler.GetBackground("main_bg"))
                    .State.ChangeState("main_bg_static", "hide", false);
            }
            // btn_touch is made untouchable first and touchable again only as the last step, so no
            // click can arrive while the intro is still playing.
            builder.Button.SetTouchable("btn_touch", false)
                .Sound.PlaySound("sound_background", false).State
                .WaitState("main", "transition").State
                .ChangeState("main", "game", false);

            if (isStart)
            {
                builder.State.WaitState("point", "anim_up");
            }

            builder.State.WaitState("point", "static_down").State
                .WaitState("txt_touch_anywhere", "shine").Button.SetTouchable("btn_touch", true);
        }

        private static void AppendInitSetsProgress(IAnimationBuilder builder, int[] setsProgress)
        {
            builder.Group.Parallel();
            for (var setIndex = 0; setIndex < setsProgress.Length; setIndex++)
            {
                // Each set shows at most three progress slots; a saved progress of 5 lights
                // progress_{set}_0 through progress_{set}_2, and 0 lights none.
                var progress = setsProgress[setIndex] > 3 ? 3 : setsProgress[setIndex];
                for (var i = 0; i < progress; i++)
                {
                    var layerId = $"progress_{setIndex}_{i}";
                    builder.State.ChangeState(layerId, "win_1", false);
                }
            }

            builder.Group.End();
        }

        /// <summary>
        /// Positions 1 to 3 map to a progress slot, 4 and above to the set's multiplier node: set 2
        /// at position 1 gives progress_2_0, at position 4 gives multiplier_2.
        /// </summary>
        private static string GetWinProgressTarget(int winSetId, int position)
        {
            if (position <= 3)
            {
                return $"progress_{winSetId}_{position - 1}";
            }

            return $"multiplier_{winSetId}";
        }

        private static string GetFlyItemId(int winSetId, int itemIndex)
        {
            // winSetId indexes the pattern array from the constants, so it must lie within that
            // array; itemIndex fills the pattern's placeholder.
            return string.Format(MoulinRougeBonusConstants.WinItemPatterns[winSetId], itemIndex);
        }

        private void AppendInitValuesSetting(IAnimationBuilder builder, MoulinRougeBonusStartModel dto)
        {
            builder.Group.Parallel();
            // Five multipliers are written, so ActiveMultipliers needs at least five entries.
            for (var i = 0; i < 5; i++)
            {
                SetMultiplier(builder, dto.ActiveMultipliers[i], i);
            }

            // A launch outside the slot switches the label to its bet state;
            // AppendFinishAnimations picks the matching total_prize panel from the same flag.
            if (dto.IsNonSlotLaunch)
            {
                builder.State.ChangeState("average_bet_label", "bet", false);
            }

            builder.Text
                .ChangeText("average_bet", _simpleDigitRangeFormatter.Format(dto.AverageBet))
                .Text.ChangeText("total_multiplier", _simpleDigitRangeFormatter.Format(dto.TotalMultiplier))
                .Group.End();
        }

        private void AppendFlyMultiplier(IAnimationBuilder builder, string flyItem, string winProgressTarget,
            MoulinRougeBonusRoundStep roundStep)
        {
            builder.Group.Series();

            var multiplierTxt = _multiplierRangeFormatContainer.Format(roundStep.Multiplier);
            // The multiplier text node of the item's set; it receives the new multiplier when the
            // item lands.
            var flyMultiplierTxtPoint = $"multiplier_{roundStep.SetId}";
                   

            // Order: wait for the item's anim, then move it to the target over 500 while switching
            // to fly and playing the fly sound, play the landing sound and reset the item, then
            // light the target together with the text update and counter sound.
            builder.State.WaitState(flyItem, "anim")
                .Group.Parallel().Move.MoveToObjectWithDuration(flyItem, winProgressTarget, 500)
                .State.ChangeState(flyItem, "fly", false)
                .Sound.PlaySound("sound_item_fly", false).Group.End()
                .Sound.PlaySound("sound_win_item_landing", false)
                .State.ChangeState(flyItem, "default", false)
                .Group.Parallel()
                .State.WaitState(winProgressTarget, "win_1")
                .Text.ChangeText(flyMultiplierTxtPoint, multiplierTxt)
                .Sound.PlaySound("sound_counter_filled", false)
                .Group.End();

            // Only for progress up to 3 is the multiplier node played as a win, with win_all on
            // the third slot; above 3 the item already flew to that node itself.
            if (roundStep.SetProgress <= 3)
            {
                var winTargetState = roundStep.SetProgress == 3 ? "win_all" : "win";
                builder.State.WaitState(flyMultiplierTxtPoint, winTargetState);
                builder.State.ChangeState(flyMultiplierTxtPoint, "default", false);
            }

            builder.Group.End();
        }

        private void AppendFinishAnimations(IAnimationBuilder builder, MoulinRougeBonusClickModel dto)
        {
            builder.Group.Parallel();

            // Stops the in-game voice-overs in parallel with the lightning of every winning set.
            builder.State.ChangeState("sound_randomSet_1", "default", false);
            foreach (var winSetId in dto.WinSetIds)
            {
                var lightningId = $"lightning_{winSetId}";
                builder.State.WaitState(lightningId, "show");
            }

            // After the lightning group the total multiplier counts up from 0 to its final value,
            // then a 3000 ms pause ends with the background sound stopped.
            builder.Sound.PlaySound("sound_multiplierUpdate", false).Group.End().
                Text.AnimateTextProgress("total_multiplier", 0, dto.TotalMultiplier, 200, _simpleDigitRangeFormatter)
                    .General.Delay(3000).Sound.StopSound("sound_background");

            if (dto.IsTicketGame)
            {
                builder.State
                    .ChangeState("first_visit_ticket", "intro", false)
                    .Event.DispatchEvent("ProgressMapLevelUp", null);
                
            }

            if (_mfeBackgroundHandler.IsAvailable("end_bg"))
            {
                builder.Hierarchy.AddNode("end_bg_dynamic", _mfeBackgroundHandler.GetBackground("end_bg"))
                    .State.ChangeState("end_bg_static", "hide", false);
            }
            
            var totalPrizePanel = dto.IsNonSlotLaunch ? "bet" : "average_bet"; 

            // Example text for a bet of 10 and total multiplier 5 with a win of 50: "10 x 5 = 50",
            // each number passed through the simple formatter.
            builder.Text.ChangeText("formula_txt", 
                    $"{_simpleDigitRangeFormatter.Format(dto.AverageBet)} x {_simpleDigitRangeFormatter.Format(dto.TotalMultiplier)} = {_simpleDigitRangeFormatter.Format(dto.WinData.WinAmount)}")
                .Text.ChangeText("txt_totalWin", _simpleDigitRangeFormatter.Format(dto.WinData.WinAmount))
                .State.ChangeState("total_prize", totalPrizePanel, false)
                .State.WaitState("end_popup", "show")
                .Button.WaitForClick("btn_backToGame")
                .Event.DispatchEvent("BonusGameFinishedWithPrize", dto.WinData)
                .State.ChangeState("end_popup", "default", false);
            
            // Appended last, so background clean-up runs after the end popup closes.
            _mfeBackgroundHandler.AddCleanActions(builder);
        }

        private void SetMultiplier(IAnimationBuilder builder, int activeMultiplier, int setId)
        {
            var multiplierTxt = _multiplierRangeFormatContainer.Format(activeMultiplier);
            var multiplierTxtPoint = $"multiplier_{setId}";
            builder.Text.ChangeText(multiplierTxtPoint, multiplierTxt);
        }

        private void PlayRandomVoiceOvers(IAnimationBuilder builder, string voiceOversId, int voiceOversAmount)
        {
            // Random.Next excludes its upper bound: for 8 the state is timer_1 to timer_7, for 10
            // it is timer_1 to timer_9.
            var voiceOverState = $"timer_{_random.Next(1, voiceOversAmount)}";
            builder.General.Delay(100)
                .State.ChangeState(voiceOversId, voiceOverState, false);
        }
    }
}
