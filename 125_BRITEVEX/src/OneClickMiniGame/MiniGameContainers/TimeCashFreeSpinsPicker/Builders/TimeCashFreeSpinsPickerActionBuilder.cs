/*
 * Turns the picker's start and click models into timed animation series. Start and restore both
 * replay the same intro, which shows the scene, starts the background sound and fills each amount
 * label. A click adds no animation of its own. The server's answer drives the reveal in
 * BuildClickResponseAnimation: it dims the losing items, plays the winner, shows a popup with the
 * amount, waits for the player's button press and then dispatches the reward events.
 */
using Monosyne.Actions.Interval;
using OneClickMiniGame.MiniGameContainers.TimeCashFreeSpinsPicker.Model;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using SF.Common.Utils;

namespace OneClickMiniGame.MiniGameContainers.TimeCashFreeSpinsPicker.Builders
{
    public class TimeCashFreeSpinsPickerActionBuilder : IMinigameActionBuilder<TimeCashFreeSpinsPickerStartModel,
        TimeCashFreeSpinsPickerClickModel>
    {
        public AbstractIntervalAction BuildStartAnimation(TimeCashFreeSpinsPickerStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            return this.BuildIntroAnimation(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildRestoreAnimation(TimeCashFreeSpinsPickerStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Restoring rebuilds the same intro, so a resumed game shows the labels filled from
            // the start model just as a fresh start does.
            return this.BuildIntroAnimation(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Returns a zero-length action, so the click itself adds nothing visible and all
            // feedback comes from BuildClickResponseAnimation.
            return new EmptyIntervalAction(0f);
        }

        public AbstractIntervalAction BuildClickResponseAnimation(TimeCashFreeSpinsPickerClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // The wedge id picks the scene object, so a winning WedgeId of 2 gives "item_2".
            string winAnimId = string.Format(TimeCashFreeSpinsPickerConstants.ItemPattern, dto.WinItem.WedgeId);
            var seriesBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // Each item other than the winner is switched to "dim" at the head of the series,
            // ahead of every step that follows.
            dto.DimmedItems.Each(i =>
            {
                seriesBuilder.State.ChangeState(string.Format(TimeCashFreeSpinsPickerConstants.ItemPattern, i.WedgeId), "dim",
                    false);
            });

            // The order matters: the winner's win state finishes and the scene hides before the
            // popup text is set and shown. The series then blocks on the start button and disables
            // it so it cannot fire twice. Only after the item animation and the popup hide have
            // finished is the free-spins reward dispatched, carrying the winner's amount and mode,
            // followed by the result-info event.
            return seriesBuilder
                .State.ChangeState(TimeCashFreeSpinsPickerConstants.BackgroundSoundId, "default", false)
                .State.WaitState(winAnimId, TimeCashFreeSpinsPickerConstants.WinStateName)
                .State.WaitState(TimeCashFreeSpinsPickerConstants.GameSceneContainerId,
                    TimeCashFreeSpinsPickerConstants.HideStateName)
                .Text.ChangeText(TimeCashFreeSpinsPickerConstants.WinAmountTxtPopup, dto.WinItem.Amount.ToString())
                .State.ChangeState(TimeCashFreeSpinsPickerConstants.GameSceneContainerId,
                    TimeCashFreeSpinsPickerConstants.ShowPopupStateName)
                .State.ChangeState(TimeCashFreeSpinsPickerConstants.ItemsId,
                    string.Format(TimeCashFreeSpinsPickerConstants.ItemPattern, dto.WinItem.WedgeId), false)
                .Button.WaitForClick(TimeCashFreeSpinsPickerConstants.ButtonStartName)
                .Button.SetTouchable(TimeCashFreeSpinsPickerConstants.ButtonStartName, false)
                .State.WaitState(string.Format(TimeCashFreeSpinsPickerConstants.ItemAnimPattern,
                    dto.WinItem.WedgeId),
                    string.Format(TimeCashFreeSpinsPickerConstants.ItemAnimPattern,
                    dto.WinItem.WedgeId))
                .State.WaitState(TimeCashFreeSpinsPickerConstants.GameSceneContainerId,
                    TimeCashFreeSpinsPickerConstants.HidePopupStateName)
                .Event.DispatchEvent(
                    "OneClickMiniGameFreeSpinsGiven",
                    new MiniGameFreeSpinsRewardData(dto.WinItem.Amount, dto.WinItem.Mode))
                .Event.DispatchEvent("OneClickMiniGameResultInfo", null)
                .Build();
        }

        /// <summary>
        /// Shared intro for start and restore, with its steps grouped inside a sequential parallel
        /// group that is closed by Group.End before Build.
        /// </summary>
        private AbstractIntervalAction BuildIntroAnimation(TimeCashFreeSpinsPickerStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer)
                .Group.Parallel(ParallelType.Sequential);

            builder.State.ChangeState(TimeCashFreeSpinsPickerConstants.GameSceneContainerId,
                TimeCashFreeSpinsPickerConstants.ShowStateName, false).State.ChangeState(
                TimeCashFreeSpinsPickerConstants.BackgroundSoundId, "play", false);

            // Labels are filled by array position, not by WedgeId, so label 0 shows the first item
            // the server listed. The mapping registers label indices 0 to 3, which fits four
            // items.
            for (int i = 0; i < dto.TimeCashFreeSpinsPickerItems.Length; i++)
            {
                builder.Text.ChangeText(string.Format(TimeCashFreeSpinsPickerConstants.WinAmountTxtPattern, i),
                    dto.TimeCashFreeSpinsPickerItems[i].Amount.ToString());
            }

            return builder.Group.End().Build();
        }
    }
}
