/*
 * Builds the animation sequences for a quiz-style bonus game: the fresh start, the restore of a
 * game in progress, the reaction to each click on a control, and the reaction to the server's
 * answer to a click. Each public Build method gets a series builder from the factory container.
 * Private helpers then add state changes, sounds, texts, touchability, delays and events to it,
 * and the method returns the built action. The instance keeps state between calls: _data, the
 * answer-chosen flag, the pay table page and the last random voice-over index. For that reason a
 * start or restore call must come before any click call, because click handling reads _data.
 */
using System;
using System.Linq;
using Monosyne.Actions.Interval;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer.Dto;
using Monosyne.Ext;
using Linq.Extras;

namespace BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer
{
    public class WhoWantsToBeMillionaireActionBuilder : IMinigameActionBuilder<WhoWantsToBeMillionaireStartModel, WhoWantsToBeMillionaireClickModel>
    {
        /// <summary>
        /// Random source used only by GetQuestionVo to pick generic question voice-overs.
        /// </summary>
        private readonly Random _random;
        /// <summary>
        /// Passed unchanged into both jackpot panel info objects that are dispatched at start and
        /// at restore.
        /// </summary>
        private readonly string _jackpotPrefix;
        /// <summary>
        /// When false, the question voice-over and the items-appearing sound are skipped, while all
        /// other sounds still play.
        /// </summary>
        private readonly bool _withVoiceOvers;
        /// <summary>
        /// True after an answer has been picked and before the final answer is confirmed. It makes
        /// only the first pick of a question raise and enable the final_answer button.
        /// </summary>
        private bool _isAnswerChosen;
        /// <summary>
        /// Current round data. Start and restore set it, and each non-final click response replaces
        /// it. BuildClickAnimation reads its Items, GameRoundId and QuestionId.
        /// </summary>
        private WhoWantsToBeMillionaireDataModel _data;
        /// <summary>
        /// Index of the pay table page on screen, kept within 0..2 by SetPayTablePageIndex.
        /// </summary>
        private int _currentPayTablePage;
        /// <summary>
        /// Index of the last random voice-over, passed back to the random helper on the next pick.
        /// The value -1 means there is no previous pick.
        /// </summary>
        private int _previousRandom = -1;

        /// <summary>
        /// Shared formatter, used only to format the total win shown in the end popup.
        /// </summary>
        private static readonly IValueFormatter Formatter = new FloorDecimalRangeFormatter();

        public WhoWantsToBeMillionaireActionBuilder(Random random, string jackpotPrefix, bool withVoiceOvers)
        {
            _random = random;
            _jackpotPrefix = jackpotPrefix;
            _withVoiceOvers = withVoiceOvers;
        }

        /// <summary>
        /// Fresh start. It stores the data model, registers the jackpot panel info, plays the intro
        /// sequence (game show, logo, start-screen question intro), and then writes the jackpot
        /// texts and ladder states for the current round.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(WhoWantsToBeMillionaireStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            _data = dto.DataModel;
            IAnimationBuilder builder = actionFactoryContainer.CreateSeries();

            DispatchPersonalJackpotPanelInfo(builder);
            SetStartBonusGameAnimation(dto, builder);
            SetInitialAnimation(dto, builder);

            return builder.Build();
        }

        /// <summary>
        /// Restore skips every intro. It starts the background sound, puts "game" straight into
        /// "play" and the ladder into "static", then sets help slots and the current question to
        /// their settled states without animating them.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(WhoWantsToBeMillionaireStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            _data = dto.DataModel;
            IAnimationBuilder builder = actionFactoryContainer.CreateSeries();

            builder.Sound.PlaySound("bg_sound");
            DispatchPersonalJackpotPanelInfo(builder);
            SetInitialAnimation(dto, builder);

            builder.State.ChangeState("game", "play");
            builder.State.ChangeState("ladder_panel", "static");

            RestoreHelpItems(dto.DataModel, builder);
            RestoreQuestionnaireAnimation(dto.DataModel, builder);

            return builder.Build();
        }

        /// <summary>
        /// Picks one branch from the kind of click. A choice that matches no branch yields an empty
        /// series. All branches that touch items or rounds use _data from the last start, restore
        /// or response.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder builder = actionFactoryContainer.CreateSeries();

            if (WhoWantsToBeMillionaireUserChoice.IsAnswerChoice(userChoice))
            {
                // Every visible answer returns to "up" first, so only the newly chosen answer ends
                // up pressed.
                ResetAllAnswerItems(builder, _data.Items);
                builder.State.ChangeState(GetAnswerId(userChoice.UserChoose), "down");

                // Only the first pick of a question raises final_answer and makes it touchable.
                // Changing the pick afterwards only moves the pressed state.
                if (!_isAnswerChosen)
                {
                    builder.State.ChangeState("final_answer", "up").Button.SetTouchable("final_answer", true);
                }
                _isAnswerChosen = true;
            }

            else if (WhoWantsToBeMillionaireUserChoice.IsFinalAnswerChoice(userChoice))
            {
                // Cleared here so that the first pick on the next question shows the final answer
                // button again.
                _isAnswerChosen = false;
                // The rules button is disabled while the answer waits for evaluation. The 2000 ms
                // delay at the end holds the scene before the response animation.
                SetHelpButtonState("disable", false, builder);
                builder.State.ChangeState("final_answer", "down").State.ChangeState("walk_away", "dim").Button.SetTouchable("final_answer", false)
                    .Sound.PlaySound("final_answer_button").General.Delay(2000);
            }

            else if (WhoWantsToBeMillionaireUserChoice.IsWalkAwayChoice(userChoice))
            {
                // Texts are written before the popup animates, so the popup opens with the current
                // round's values.
                UpdateWalkAwayPopupInfo(builder);

                builder.State.ChangeState("walk_away", "down").State.ChangeState("walk_away_popup", "anim")
                    .Button.SetTouchable("walk_away_yes", true).Button.SetTouchable("walk_away_no", true);
            }

            else if (WhoWantsToBeMillionaireUserChoice.IsWalkAwayNo(userChoice))
            {
                builder.State.ChangeState("walk_away", "up").State.ChangeState("walk_away_popup", "default");
            }

            else if (WhoWantsToBeMillionaireUserChoice.IsRulesInfo(userChoice))
            {
                // Opening the rules always starts on page 0, whatever page was open last time.
                _currentPayTablePage = 0;
                SetCurrentPayTablePageAnimation(builder);
                builder.State.ChangeState("pay_table", "show_pay_table");
            }

            else if (WhoWantsToBeMillionaireUserChoice.ClosePayTable(userChoice))
            {
                builder.State.ChangeState("pay_table", "default").State.ChangeState("rules_info_btn", "up");
            }

            else if (WhoWantsToBeMillionaireUserChoice.NextPayTablePage(userChoice))
            {
                // Next and previous wrap around through SetPayTablePageIndex, so next from page 2
                // shows page 0 and previous from page 0 shows page 2.
                SetPayTablePageIndex(_currentPayTablePage + 1);
                SetCurrentPayTablePageAnimation(builder);
            }

            else if (WhoWantsToBeMillionaireUserChoice.PreviousPayTablePage(userChoice))
            {
                SetPayTablePageIndex(_currentPayTablePage - 1);
                SetCurrentPayTablePageAnimation(builder);
            }

            else if (WhoWantsToBeMillionaireUserChoice.IsStartBonusGame(userChoice))
            {
                // Start control pressed. Its outro plays and it is hidden, walk_away is enabled,
                // the start-screen question outro finishes, and the first question's intro, ladder
                // arrow and help selection follow.
                SetHelpButtonState("disable", false, builder);

                builder.State.WaitState("interact_item_9", "outro").State.ChangeState("interact_item_9", "hide").Button.SetTouchable("interact_item_9", false);
                builder.Button.SetTouchable("walk_away", true);
                builder.State.WaitState("questions", $"questions_{0}_outro");
                StartGameIntroAnimation(builder);

                // The arrow for the next round starts animating and the current round's ladder
                // point becomes static.
                builder.State.ChangeState($"arrow_anim_{_data.GameRoundId + 1}", "anim").State.ChangeState($"point_{_data.GameRoundId}", "static_point");

                // Help sequence: two glow cycles over all slots, then the chosen slot is
                // highlighted, then its effect is revealed. The rules button is re-enabled only
                // after all of that.
                IntroHelpItemsAnimation(_data, builder);
                ChooseHelpItemAnimation(_data, builder);
                ShowHelpAnimation(_data, builder);

                SetHelpButtonState("up", true, builder);
            }

            return builder.Build();
        }

        /// <summary>
        /// Dispatches two info objects of different types on the same event name, each built from
        /// the jackpot prefix.
        /// </summary>
        private void DispatchPersonalJackpotPanelInfo(IAnimationBuilder builder)
        {
            builder.Event.DispatchEvent("PersonalJackpots.AddAdditionalPanelInfo", new WhoWantsToBeMillionaireJackpotPanelInfo(_jackpotPrefix))
                .Event.DispatchEvent("PersonalJackpots.AddAdditionalPanelInfo", new WhoWantsToBeMillionaireWalkAwayPopupJackpotInfo(_jackpotPrefix));
        }

        /// <summary>
        /// Does nothing when the current round is one of the highlighted ladder points, since
        /// SetInitialAnimation and IntroQuestionnaireAnimation hide walk_away there. Rounds below 4
        /// use "minor" and combination index 1, and other rounds use "major" and index 4. Example:
        /// GameRoundId 2 shows Combinations[2]'s value and sets jack_pot_info to "minor", and the
        /// minor jackpot text is written only if Combinations[1] is of type COINS. Combinations are
        /// indexed by position here, not by Id.
        /// </summary>
        private void UpdateWalkAwayPopupInfo(IAnimationBuilder builder)
        {
            if (WhoWantsToBeMillionaireConstants.HighlightLadderPoints.Contains(_data.GameRoundId))
            {
                return;
            }

            bool isMinor = _data.GameRoundId < 4;
            builder.Text.ChangeText("wolk_away_pop_up/win_txt", _data.Combinations[_data.GameRoundId].Value.ToCommaSeparatedString())
                .State.ChangeState("jack_pot_info", isMinor ? "minor" : "major");

            WhoWantsToBeMillionaireCombinationModel combination = _data.Combinations[isMinor ? 1 : 4];
            if (combination.Type == "COINS")
            {
                builder.Text.ChangeText(isMinor ? "walk_away_minor_jackpot" : "walk_away_major_jackpot", combination.Value.ToCommaSeparatedString());
            }
        }


        /// <summary>
        /// Intro for the first question after the start click. Question states use QuestionId + 1,
        /// while index 0 belongs to the start-screen states played in SetStartBonusGameAnimation.
        /// </summary>
        private void StartGameIntroAnimation(IAnimationBuilder builder)
        {
            builder.State.WaitState("ladder_panel", "start_anim");

            int questionIndex = _data.QuestionId + 1;
            UpdateItems(builder, _data);

            // The question intro, its voice-over and the answer item intros run in one parallel
            // group. Here the question state is changed without waiting, unlike in
            // IntroQuestionnaireAnimation.
            builder.Sound.PlaySound("question_starts")
                .Group.Parallel()
                .State.ChangeState("questions", $"questions_{questionIndex}_intro");
            if (_withVoiceOvers)
            {
                builder.Sound.PlaySound(GetQuestionVo(questionIndex));
            }

            IntroItems(builder, _data);

            // After the parallel group ends, walk_away and final_answer animate in. Final answer
            // stays untouchable until an answer is picked.
            builder.Group.End()
                .State.ChangeState("walk_away", "anim").State.ChangeState("final_answer", "anim")
                .Button.SetTouchable("final_answer", false);
            if (_withVoiceOvers)
            {
                builder.Sound.PlaySound("items_appearing_on_screen");
            }

            // All three help slots play their start animation in parallel, followed by a 500 ms
            // pause. This is the same sequence ShowHelpItems adds after a win.
            builder.Group.Parallel();
            for (int i = 0; i < 3; i++)
            {
                builder.State.WaitState($"help_{i}", "start_anim");
            }
            builder.Group.End();
            builder.General.Delay(500);
        }

        private void SetCurrentPayTablePageAnimation(IAnimationBuilder builder)
        {
            builder.State.ChangeState("pages", $"page_{_currentPayTablePage}");
        }

        /// <summary>
        /// Clamps by wrapping across three pages. Example: 3 becomes 0, -1 becomes 2, and 1 stays
        /// 1.
        /// </summary>
        private void SetPayTablePageIndex(int pageIndex)
        {
            if (pageIndex > 2)
            {
                _currentPayTablePage = 0;
            }
            else if (pageIndex < 0)
            {
                _currentPayTablePage = 2;
            }
            else
            {
                _currentPayTablePage = pageIndex;
            }
        }

        /// <summary>
        /// Server response to a click. On walk away the game finishes at once. Otherwise answer
        /// states are refreshed from AnsweredItems, the win or lose animation and the question
        /// outro play, and then either the next question starts or the game finishes.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(WhoWantsToBeMillionaireClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder builder = actionFactoryContainer.CreateSeries();

            if (dto.IsWalkAway)
            {
                FinishAnimation(dto, builder);
            }
            else
            {
                // обнуляем состояния непосчитанных ответов
                dto.DataModel.AnsweredItems.Where(item => !item.IsHidden).Each(item =>
                {
                    // Each visible answered item takes the static state mapped from its result
                    // state.
                    builder.State.ChangeState(GetAnswerId(item.Id), WhoWantsToBeMillionaireConstants.AnswerStateMapping[item.State]);
                });

                if (dto.IsWin)
                {
                    WinAnimation(builder, dto.DataModel);
                    ShowHelpItems(builder);
                    OutQuestionnaireAnimation(builder, dto);
                }
                else
                {
                    LoseAnimation(builder, dto);
                    OutQuestionnaireAnimation(builder, dto);
                }

                // Full ends the game. Any other state continues with the next question from
                // dto.DataModel. The wait uses that model's QuestionId without +1, which matches
                // the outro state OutQuestionnaireAnimation changed to.
                if (dto.State != MiniGameClickState.Full)
                {
                    int questionId = dto.DataModel.QuestionId;
                    builder.State.WaitState("questions", $"questions_{questionId}_outro");
                    IntroQuestionnaireAnimation(dto.DataModel, builder);
                    IntroHelpItemsAnimation(dto.DataModel, builder);
                    ChooseHelpItemAnimation(dto.DataModel, builder);

                    ShowHelpAnimation(dto.DataModel, builder);
                    SetHelpButtonState("up", true, builder);

                    // _data is replaced only after the new model has driven this animation, so
                    // later clicks see the new question's items and round.
                    _data = dto.DataModel;
                }
                else
                {
                    FinishAnimation(dto, builder);
                }
            }

            return builder.Build();
        }

        /// <summary>
        /// Help slots replay their start animation in parallel after a correct answer, then pause
        /// 500 ms.
        /// </summary>
        private static void ShowHelpItems(IAnimationBuilder builder)
        {
            builder.Group.Parallel();
            for (int i = 0; i < 3; i++)
            {
                builder.State.WaitState($"help_{i}", "start_anim");
            }
            builder.Group.End();
            builder.General.Delay(500);
        }

        /// <summary>
        /// Waits for the game to show, then starts the intro voice and background sound and
        /// disables the ten interact items. After the logo and the start-screen question intro,
        /// only interact_item_9 and the rules button become touchable.
        /// </summary>
        private static void SetStartBonusGameAnimation(WhoWantsToBeMillionaireStartModel dto, IAnimationBuilder builder)
        {
            builder
                .State.WaitState("game", "show")
                .Sound.PlaySound("intro_voice_over_sound")
                .Sound.PlaySound("bg_sound");

            DisableAllButtons(builder);

            builder
                .State.WaitState("start_logo_anim", "anim")
                .State.WaitState("questions", $"questions_{0}_intro")
                .General.Delay(500)
                .State.WaitState("interact_item_9", "static")
                .Button.SetTouchable("interact_item_9", true).Button.SetTouchable("rules_info_btn", true);
        }

        /// <summary>
        /// Writes jackpot amounts only for COINS combinations, and marks every combination whose Id
        /// is at most GameRoundId as won. Example: GameRoundId 3 sets combinations with Id 0 to 3
        /// to "win_static". walk_away is hidden on highlighted ladder points.
        /// </summary>
        private static void SetInitialAnimation(WhoWantsToBeMillionaireStartModel dto, IAnimationBuilder builder)
        {
            dto.DataModel.Combinations.Where(c => c.Type == "COINS").Each(c =>
            {
                builder.Text.ChangeText($"jackpot_win_txt_{c.Id}", c.Value.ToCommaSeparatedString());
            });

            dto.DataModel.Combinations.Where(c => c.Id <= dto.DataModel.GameRoundId).Each(c =>
            {
                builder.State.ChangeState($"jackpot_win_anim_{c.Id}", "win_static");
            });

            builder.General.SetVisible("walk_away", !WhoWantsToBeMillionaireConstants.HighlightLadderPoints.Contains(dto.DataModel.GameRoundId));
        }

        /// <summary>
        /// Removes the extra jackpot panel info, reports the prize with WinData, closes jackpot
        /// popups only when a jackpot was won, and then shows the end popup.
        /// </summary>
        private static void FinishAnimation(WhoWantsToBeMillionaireClickModel dto, IAnimationBuilder builder)
        {
            builder.Event.DispatchEvent("PersonalJackpots.RemoveAdditionalPanelInfo", new[] { "DisposeJackpotPanel" })
                   .Event.DispatchEvent("BonusGameFinishedWithPrize", dto.DataModel.WinData);
            if (dto.IsWonJackpot)
            {
                builder.Event.DispatchEvent("PersonalJackpots.CloseAllPopups", null);
            }
            ShowEndPopup(builder, dto.DataModel);
        }

        /// <summary>
        /// The popup is chosen by the Id of the first matched combination: 1, 4 and 7 get their own
        /// popups and wait for their own close buttons. Any other Id uses the generic popup, which
        /// after closing also returns "game" to default and waits for the popup to hide. First
        /// throws InvalidOperationException if no combination is matched.
        /// </summary>
        private static void ShowEndPopup(IAnimationBuilder builder, WhoWantsToBeMillionaireDataModel dataModel)
        {
            string win = Formatter.Format(dataModel.TotalWin);

            SetHelpButtonState("hide", false, builder);

            switch (dataModel.Combinations.First(c => c.Matched).Id)
            {
                case 1:
                    builder.Text.ChangeText("MinorWinTxt", win).State.ChangeState("MinorPopup", "show", false)
                        .Button.WaitForClick("MinorCloseBtn");
                    break;

                case 4:
                    builder.Text.ChangeText("MajorWinTxt", win).State.ChangeState("MajorPopup", "show", false)
                        .Button.WaitForClick("MajorCloseBtn");
                    break;

                case 7:
                    builder.Text.ChangeText("GrandWinTxt", win).State.ChangeState("GrandPopup", "show", false)
                        .Button.WaitForClick("GrandCloseBtn");
                    break;

                default:
                    builder.Text.ChangeText("txt_totalWin", win).State.ChangeState("popup", "show", false)
                        .Button.WaitForClick("btn_close").State.ChangeState("game", "default", false).State.WaitState("popup", "hide");
                    break;
            }
        }


        /// <summary>
        /// When a Lose item exists, the wrong answer takes its mapped static state and the Win item
        /// takes the animated state looked up with the Lose state as key. The 3000 ms delay is
        /// added in every case.
        /// </summary>
        private void LoseAnimation(IAnimationBuilder builder, WhoWantsToBeMillionaireClickModel dto)
        {
            var wrongAnswer = dto.DataModel.AnsweredItems.FirstOrDefault(i => i.State == WhoWantsToBeMillionaireAnswerItemState.Lose);
            var rightAnswer = dto.DataModel.AnsweredItems.FirstOrDefault(i => i.State == WhoWantsToBeMillionaireAnswerItemState.Win);

            if (wrongAnswer != null)
            {
                builder.Sound.PlaySound("wrong_answer");
                builder
                    .State.ChangeState(GetAnswerId(wrongAnswer.Id), WhoWantsToBeMillionaireConstants.AnswerStateMapping[wrongAnswer.State]);
                builder
                    .State.ChangeState(GetAnswerId(rightAnswer.Id), WhoWantsToBeMillionaireConstants.AnimAnswerStateMapping[wrongAnswer.State]);
            }

            builder.General.Delay(3000);
        }

        /// <summary>
        /// In parallel: the win logo, the ladder win animation for the current round, the right
        /// answer's animation and the reset of the current arrow. A highlighted point becomes
        /// static, and the next arrow animates only while GameRoundId is below 7.
        /// </summary>
        private static void WinAnimation(IAnimationBuilder builder, WhoWantsToBeMillionaireDataModel dto)
        {
            var rightAnswer = dto.AnsweredItems.FirstOrDefault(i => i.State == WhoWantsToBeMillionaireAnswerItemState.Win);

            builder.Sound.PlaySound("correct_answer")
                .Group.Parallel()
                .State.WaitState("win_logo_anim", "anim")
                .State.WaitState($"jackpot_win_anim_{dto.GameRoundId}", "win_anim")
                .State.WaitState(GetAnswerId(rightAnswer.Id), WhoWantsToBeMillionaireConstants.AnimAnswerStateMapping[rightAnswer.State])
                .State.ChangeState($"arrow_anim_{dto.GameRoundId}", "default");

            if (WhoWantsToBeMillionaireConstants.HighlightLadderPoints.Contains(dto.GameRoundId))
            {
                builder.State.ChangeState($"point_{dto.GameRoundId}", "static_point");
            }

            if (dto.GameRoundId < 7)
            {
                builder.State.ChangeState($"arrow_anim_{dto.GameRoundId + 1}", "anim");
            }

            builder.Group.End();
        }

        /// <summary>
        /// Next-question intro after a response. Unlike StartGameIntroAnimation it waits for the
        /// question intro state, sets walk_away visibility for the new round, and leaves help slot
        /// animation to the caller.
        /// </summary>
        private void IntroQuestionnaireAnimation(WhoWantsToBeMillionaireDataModel dataModel, IAnimationBuilder builder)
        {
            int questionId = dataModel.QuestionId + 1;

            builder.General.SetVisible("walk_away", !WhoWantsToBeMillionaireConstants.HighlightLadderPoints.Contains(dataModel.GameRoundId));

            UpdateItems(builder, dataModel);
            builder.Sound.PlaySound("question_starts")
                .Group.Parallel()
                .State.WaitState("questions", $"questions_{questionId}_intro");
            if (_withVoiceOvers)
            {
                builder.Sound.PlaySound(GetQuestionVo(questionId));
            }

            IntroItems(builder, dataModel);

            builder.Group.End()
                .State.ChangeState("walk_away", "anim").State.ChangeState("final_answer", "anim")
                .Button.SetTouchable("final_answer", false);
            if (_withVoiceOvers)
            {
                builder.Sound.PlaySound("items_appearing_on_screen");
            }
        }

        /// <summary>
        /// Question numbers 6 to 9 get a fixed voice-over and clear the remembered index. Other
        /// numbers get a random index from NextExceptOf, given 7 and the previous index, and that
        /// index is stored for the next call. Example: question 7 returns "questions_vo_7" and sets
        /// _previousRandom to -1.
        /// </summary>
        private string GetQuestionVo(int questionNumber)
        {
            if (questionNumber >= 6 && questionNumber <= 9)
            {
                _previousRandom = -1;
                return $"questions_vo_{questionNumber}";
            }
            else
            {
                int index = _random.NextExceptOf(7, _previousRandom);
                _previousRandom = index;
                return $"random_vo_{index}";
            }
        }

        /// <summary>
        /// Settled state with no intro. It sets characters and touchability, each item's mapped
        /// state, the question state without an intro or outro suffix, walk_away up and
        /// final_answer dimmed and untouchable. A ladder point p shows "static_point" when
        /// GameRoundId is at least p, and "default" otherwise.
        /// </summary>
        private static void RestoreQuestionnaireAnimation(WhoWantsToBeMillionaireDataModel dataModel, IAnimationBuilder builder)
        {
            UpdateItems(builder, dataModel);

            builder.Button.SetTouchable("interact_item_9", false);
            dataModel.Items.Each(i =>
            {
                builder.State.ChangeState(GetAnswerId(i.Id), WhoWantsToBeMillionaireConstants.AnswerStateMapping[i.State]);
            });

            builder.State.ChangeState("start_logo_anim", "static_txt")
                .State.ChangeState("questions", $"questions_{dataModel.QuestionId + 1}")
                .State.ChangeState("walk_away", "up").State.ChangeState("final_answer", "dim");

            foreach (int point in WhoWantsToBeMillionaireConstants.HighlightLadderPoints)
            {
                builder.State.ChangeState($"point_{point}", dataModel.GameRoundId < point ? "default" : "static_point");
            }

            if (dataModel.GameRoundId < 7)
            {
                builder.State.ChangeState($"arrow_anim_{dataModel.GameRoundId + 1}", "anim");
            }

            builder.Button.SetTouchable("final_answer", false);
        }

        /// <summary>
        /// Glows help_0 to help_2 twice over, with 300 ms between steps, for six glow changes in
        /// all.
        /// </summary>
        private static void IntroHelpItemsAnimation(WhoWantsToBeMillionaireDataModel dataModel, IAnimationBuilder builder)
        {
            for (int cycle = 0; cycle < 2; cycle++)
            {
                for (int i = 0; i < 3; i++)
                {
                    builder.State.ChangeState($"help_{i}", "glow", false);
                    builder.General.Delay(300);
                }
            }
        }

        /// <summary>
        /// Glows slots 0 through HelpId with 500 ms between them. On the chosen slot it hides all
        /// three slots and plays that slot's win_anim. Example: HelpId 2 glows 0, 1 and 2, then
        /// hides all, then runs help_2 win_anim. HelpId 0 also zeroes the four progress bars before
        /// its reveal.
        /// </summary>
        private static void ChooseHelpItemAnimation(WhoWantsToBeMillionaireDataModel dataModel, IAnimationBuilder builder)
        {
            for (int i = 0; i <= dataModel.HelpId; i++)
            {
                builder.State.ChangeState($"help_{i}", "glow", false);
                builder.General.Delay(500);

                if (i == dataModel.HelpId)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        builder.State.ChangeState($"help_{j}", "hide", false);
                    }
                    if (dataModel.HelpId == 0)
                    {
                        for (int item = 0; item < 4; item++)
                        {
                            builder.ProgressBar.MoveProgressBar($"progress_bar_{item}", 0, 0, 1);
                        }
                    }
                    builder.State.ChangeState($"help_{i}", "win_anim", false);
                }
            }
        }

        /// <summary>
        /// Restores the help effect instantly. HelpId 0 writes each item's percentage and moves its
        /// bar with duration 1, and HelpId 2 shows the highest-probability item's percentage and
        /// letter. The chosen slot is "win_static" and the others are "default".
        /// </summary>
        private static void RestoreHelpItems(WhoWantsToBeMillionaireDataModel dto, IAnimationBuilder builder)
        {
            if (dto.HelpId == 0)
            {
                foreach (var item in dto.Items)
                {
                    builder.Text.ChangeText($"item_0_txt_{item.Id}", item.Probability + "%");
                    // Probability is a percentage, scaled to the bar's 0..1 range. Example: 40
                    // gives 0.4.
                    builder.ProgressBar.MoveProgressBar($"progress_bar_{item.Id}", 0, item.Probability * 0.01f, 1);
                }
            }
            else if (dto.HelpId == 2)
            {
                var shownItem = dto.Items.MaxBy(i => i.Probability);
                builder.Text.ChangeText("prince_txt", shownItem.Probability + "%");
                builder.State.ChangeState("letters", WhoWantsToBeMillionaireConstants.AnswerItemsMapping[shownItem.Id].ToLower());
            }

            for (int i = 0; i < 3; i++)
            {
                if (i != dto.HelpId)
                {
                    builder.State.ChangeState($"help_{i}", "default");
                }
                else
                {
                    builder.State.ChangeState($"help_{i}", "win_static");
                }
            }
        }

        /// <summary>
        /// Plays the chosen help's selection sound. HelpId 0 waits 2000 ms and then fills all bars
        /// in parallel over 1000. HelpId 1 sets hidden answers to "default". HelpId 2 shows the top
        /// item's percentage and its lower-cased letter from AnswerItemsMapping.
        /// </summary>
        private static void ShowHelpAnimation(WhoWantsToBeMillionaireDataModel dto, IAnimationBuilder builder)
        {
            builder.Sound.PlaySound($"help_{dto.HelpId}_selection");

            if (dto.HelpId == 0)
            {
                builder.General.Delay(2000);
                builder.Group.Parallel();

                foreach (var item in dto.Items)
                {
                    builder.Text.ChangeText($"item_0_txt_{item.Id}", item.Probability + "%");
                    builder.ProgressBar.MoveProgressBar($"progress_bar_{item.Id}", 0, item.Probability * 0.01f, 1000);
                }

                builder.Group.End();
            }
            else if (dto.HelpId == 1)
            {
                dto.Items.Where(item => item.IsHidden).Each(item => builder.State.ChangeState(GetAnswerId(item.Id), "default", false));
            }
            else if (dto.HelpId == 2)
            {
                var shownItem = dto.Items.MaxBy(i => i.Probability);

                builder.Text.ChangeText("prince_txt", shownItem.Probability + "%");
                builder.State.ChangeState("letters", WhoWantsToBeMillionaireConstants.AnswerItemsMapping[shownItem.Id].ToLower(), false);
            }
        }

        /// <summary>
        /// Drives the rules_info_btn element, setting its visual state and touchability together.
        /// </summary>
        private static void SetHelpButtonState(string state, bool isTouchable, IAnimationBuilder builder)
        {
            builder.State.ChangeState("rules_info_btn", state);
            builder.Button.SetTouchable("rules_info_btn", isTouchable);
        }

        /// <summary>
        /// WaitState makes each visible answer finish returning to "up" before the next one starts.
        /// </summary>
        private static void ResetAllAnswerItems(IAnimationBuilder builder, WhoWantsToBeMillionaireItemModel[] items)
        {
            items.Where(item => !item.IsHidden).Each(item =>
            {
                builder.State.WaitState($"{GetAnswerId(item.Id)}", "up");
            });
        }

        /// <summary>
        /// Sets each item's character art from Characteristic. Hidden items are made untouchable.
        /// </summary>
        private static void UpdateItems(IAnimationBuilder builder, WhoWantsToBeMillionaireDataModel dataModel)
        {
            dataModel.Items.Each(item =>
            {
                builder.State
                    .ChangeState($"character_item_{item.Id}", $"answer_{item.Characteristic}")
                    .Button.SetTouchable($"{GetAnswerId(item.Id)}", !item.IsHidden);
            });
        }

        /// <summary>
        /// An outer series waits 1000 ms, then a parallel group starts one series per item, delayed
        /// by Id * 200. Example: item 3 starts 1600 ms after the outer series begins. The two
        /// Group.End calls close the parallel group and then the series.
        /// </summary>
        private static void IntroItems(IAnimationBuilder builder, WhoWantsToBeMillionaireDataModel dataModel)
        {
            builder.Group.Series().General.Delay(1000).Group.Parallel();
            dataModel.Items.Each(i =>
            {
                builder.Group.Series()
                    .General.Delay(i.Id * 200)
                    .State.WaitState(GetAnswerId(i.Id), "up_intro")
                .Group.End();
            });
            builder.Group.End();
            builder.Group.End();
        }

        /// <summary>
        /// Element name for an answer, built from the item Id.
        /// </summary>
        private static string GetAnswerId(int i)
        {
            return $"answer_item_{i}";
        }

        /// <summary>
        /// In parallel: every visible answered item plays its result-mapped outro, and the question
        /// for the current QuestionId, final_answer and walk_away play their outros.
        /// </summary>
        private static void OutQuestionnaireAnimation(IAnimationBuilder builder, WhoWantsToBeMillionaireClickModel dto)
        {
            builder.Group.Parallel();

            dto.DataModel.AnsweredItems.Where(item => !item.IsHidden)
                .Each((item) =>
                {
                    builder.State.WaitState(GetAnswerId(item.Id), WhoWantsToBeMillionaireConstants.OutroAnswerStateMapping[item.State]);
                }
           );

            builder.State.ChangeState("questions", $"questions_{dto.DataModel.QuestionId}_outro")
                .State.ChangeState("final_answer", "outro")
                .State.ChangeState("walk_away", "outro");

            builder.Group.End();
        }

        /// <summary>
        /// Makes interact items 0 to 9 untouchable. SetStartBonusGameAnimation makes item 9
        /// touchable again afterwards.
        /// </summary>
        private static void DisableAllButtons(IAnimationBuilder builder)
        {
            for (int i = 0; i < 10; ++i)
            {
                builder.Button.SetTouchable($"interact_item_{i}", false);
            }
        }
    }
}
