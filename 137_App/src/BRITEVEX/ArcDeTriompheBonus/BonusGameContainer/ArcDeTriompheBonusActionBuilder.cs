/*
 * Builds the animation series of a pick-items bonus from its start and click models. Start and
 * restore both set the shared values in SetValues first; start then waits through the start popup,
 * while restore puts each picked item straight into its set's static state. A click either drives
 * the help page or presses an item. The click response reveals the item's set and moves that set's
 * progress; on the final pick it dims the rest, writes the formula and total, and waits on the end
 * popup before dispatching the prize event.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.ArcDeTriompheBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.ArcDeTriompheBonus.BonusGameContainer
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    /// <summary>
    /// Plays the pick-items bonus (written from its models, input processor and the sibling pick bonuses): the
    /// start popup, the sets' multipliers and progress, a pick revealing its set, the help page, and at the end the
    /// formula and the end popup, whose back button hands the prize on.
    /// </summary>
    public class ArcDeTriompheBonusActionBuilder : IMinigameActionBuilder<ArcDeTriompheBonusStartModel, ArcDeTriompheBonusClickModel>
    {
        private readonly IValueFormatter _formatter = new SimpleDigitRangeFormatter();

        public AbstractIntervalAction BuildStartAnimation(ArcDeTriompheBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            SetValues(builder, dto.AverageBet, dto.PicksLeft, dto.CombinationsItems, dto.SetsProgress, dto.IsNonSlotLaunch);
            // The game's transition runs only after the start button is clicked and the start
            // popup has hidden.
            builder.State.WaitState("start_popup", "show")
                .Button.WaitForClick("btn_start")
                .State.WaitState("start_popup", "hide")
                .State.WaitState("game", "transition");
            return builder.Build();
        }

        public AbstractIntervalAction BuildRestoreAnimation(ArcDeTriompheBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            SetValues(builder, dto.AverageBet, dto.PicksLeft, dto.CombinationsItems, dto.SetsProgress, dto.IsNonSlotLaunch);
            // The restored items change state in one parallel group: item 3 of set 1 goes to
            // "item_3" with "static_1".
            builder.Group.Parallel();
            foreach (var item in dto.SelectedItems)
                builder.State.ChangeState($"item_{item.Id}", $"static_{item.SetId}", false);
            builder.Group.End().State.ChangeState("game", "game", false);
            return builder.Build();
        }

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // The input processor reports the info button as 0 and the help page's close button as 1.
            if (userChoice.UserActionType == UserActionType.Infobutton)
            {
                // Choice 0 presses the info button, disables it and waits for the help page; any
                // other value hides the help page and puts the button back up.
                if (userChoice.UserChoose == 0)
                    builder.State.WaitState("btn_moreInfo", "down")
                        .State.ChangeState("btn_moreInfo", "disable", false)
                        .State.WaitState("helpPage", "show");
                else
                    builder.State.WaitState("helpPage", "hide")
                        .State.ChangeState("btn_moreInfo", "up", false);
                return builder.Build();
            }

            // Any other action only waits for the pressed item's "down" state; the reveal comes
            // from BuildClickResponseAnimation.
            builder.State.WaitState($"item_{userChoice.UserChoose}", "down");
            return builder.Build();
        }

        public AbstractIntervalAction BuildClickResponseAnimation(ArcDeTriompheBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // The picked item shows its set, and the set moves one step up.
            builder.State.WaitState($"item_{dto.UserChoice}", $"win_{dto.WinSetId}")
                .State.ChangeState($"item_{dto.UserChoice}", $"static_{dto.WinSetId}", false)
                .State.WaitState($"set_{dto.WinSetId}", $"step_{dto.StepId}")
                .Text.ChangeText("picks_left", _formatter.Format(dto.PicksLeft));

            // A pick without the Finish flag ends here, after the reveal and the picks counter.
            if (!dto.State.HasFlag(MiniGameClickState.Finish))
                return builder.Build();

            builder.Group.Parallel();
            foreach (var item in dto.DimmedItems)
                builder.State.WaitState($"item_{item.Id}", $"dim_{item.SetId}");
            builder.Group.End();

            // Only a ticket game shows the ticket intro and raises ProgressMapLevelUp before the
            // formula.
            if (dto.IsTicketGame)
                builder.State.ChangeState("first_visit_ticket", "intro", false).Event.DispatchEvent("ProgressMapLevelUp");

            // A zero bet gives a multiplier of 0 rather than a division by zero. A bet of 200 and
            // a win of 3000 give 15, shown as the formatter's 200, 15 and 3000 around " x " and "
            // = ".
            var totalMultiplier = dto.AverageBet == 0 ? 0 : dto.WinData.WinAmount / dto.AverageBet;
            // The prize event with the win data is raised only after the back-to-game button is
            // clicked, and the end popup returns to its default state afterwards.
            builder.Text.ChangeText("formula_txt",
                    $"{_formatter.Format(dto.AverageBet)} x {_formatter.Format(totalMultiplier)} = {_formatter.Format(dto.WinData.WinAmount)}")
                .Text.ChangeText("txt_totalWin", _formatter.Format(dto.WinData.WinAmount))
                .State.ChangeState("total_prize", dto.IsNonSlotLaunch ? "bet" : "average_bet", false)
                .State.WaitState("end_popup", "show")
                .Button.WaitForClick("btn_backToGame")
                .Event.DispatchEvent("BonusGameFinishedWithPrize", dto.WinData)
                .State.ChangeState("end_popup", "default", false);
            return builder.Build();
        }

        /// <summary>The bet, the picks left, each step's multiplier and each set's progress.</summary>
        private void SetValues(IAnimationBuilder builder, double averageBet, int picksLeft,
            IEnumerable<ArcDeTriompheBonusItem> combinationsItems, List<int> setsProgress, bool isNonSlotLaunch)
        {
            // The label becomes "bet" for a launch outside a slot and "average_bet" otherwise; all
            // the values are set in one parallel group.
            builder.Group.Parallel()
                .State.ChangeState("average_bet_label", isNonSlotLaunch ? "bet" : "average_bet", false)
                .Text.ChangeText("average_bet", _formatter.Format(averageBet))
                .Text.ChangeText("picks_left", _formatter.Format(picksLeft));
            foreach (var item in combinationsItems)
                builder.Text.ChangeText($"txt_multiplier_{item.Id}", $"x{_formatter.Format(item.Multiplier)}");
            // The list index is the set id, so progress [2, 0] puts set_0 at step_2 and set_1 at
            // step_0.
            for (var setId = 0; setId < setsProgress.Count; setId++)
                builder.State.ChangeState($"set_{setId}", $"step_{setsProgress[setId]}", false);
            builder.Group.End();
        }
    }
}
