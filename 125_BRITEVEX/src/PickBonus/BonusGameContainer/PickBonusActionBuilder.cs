/*
 * Turns pick bonus models into animation actions through the fluent AnimationBuilder. The start
 * animation shows a welcome popup and then the intro, while restore plays only the intro. A click
 * plays a sound and remembers the chosen item. The click response reveals that item, updates the
 * fail markers and the running total, and on finish dims unpicked items and shows the end popup.
 * Three fields carry state between calls, so the intro must be built before any click response,
 * and each click animation before its response.
 */
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common.Popups;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.PickBonus.BonusGameContainer.Model;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using System.Linq;
using static BRITEVEX.PickBonus.BonusGameContainer.PickBonusConstants;
using static BRITEVEX.TextValueFormatter.RangeFormatterInfoPresets;

namespace BRITEVEX.PickBonus.BonusGameContainer
{
    public class PickBonusActionBuilder : IMinigameActionBuilder<PickBonusStartModel, PickBonusClickModel>
    {
        /// <summary>
        /// Floor formatting is used only for the end popup amount; on-screen totals and item values
        /// use the short range formatter.
        /// </summary>
        private readonly IValueFormatter _floorDigitFormatter = new FloorDecimalRangeFormatter();
        private readonly IValueFormatter _truncatedValueFormatter = new RangeFormatContainer(ShortRangeFormatterInfos);

        /// <summary>
        /// Seeds the running total and fail count from the start model, then builds a series. It
        /// opens with a parallel group that sets the total text, moves "game" to "intro" and starts
        /// the background sound. Then each revealed item gets one entry that sets its state and
        /// value and makes it untouchable, so restored picks cannot be clicked again.
        /// </summary>
        private Monosyne.Actions.Interval.AbstractIntervalAction BuildIntroAnimation(PickBonusStartModel dto, AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer)
        {
            _currentTotalWin = dto.TotalWinValue;

            var builder = AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);

            builder
                .Group.Parallel(ParallelType.All)
                .Text.ChangeText("txt_totalWin", _truncatedValueFormatter.Format(_currentTotalWin))
                .State.ChangeState("game", "intro", false)
                .Sound.PlaySound("sound_bg", false)
                .Group.End();

            foreach (var selectedItem in dto.SelectedItems)
            {
                builder
                    .State.ChangeState($"item_{selectedItem.ItemId}", WinTypeToStateMapping[selectedItem.WinType], false)
                    .Text.ChangeText($"item_{selectedItem.ItemId}", _truncatedValueFormatter.Format(selectedItem.WinValue))
                    .Button.SetTouchable($"item_{selectedItem.ItemId}", false);
            }

            // With no fails, _failsCount keeps its current value, which is 0 on a new builder.
            // Otherwise marker i gets the static variant of its fail state, so the first fail sets
            // "pirates_0".
            if (dto.Fails.Count > 0)
            {
                _failsCount = dto.Fails.Count;
                for (int i = 0; i < dto.Fails.Count; i++)
                {
                    builder.State.ChangeState($"pirates_{i}", $"{FailIndicationToStateMapping[dto.Fails[i]]}_static", false);
                }
            }

            return builder.Build();
        }

        /// <summary>
        /// The welcome popup event is dispatched and waited on before the intro, so the intro
        /// starts only after that event completes.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction BuildStartAnimation(PickBonusStartModel dto, AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer)
        {
            return AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer)
                .General.Custom(BuildPopupAnimation(actionFactoryContainer, new BonusGamePopupInfo("welcome_popup", dto.Type, new BonusGameWelcomePopupData("sound_bg"))))
                .General.Custom(BuildIntroAnimation(dto, actionFactoryContainer))
                .Build();
        }

        /// <summary>
        /// Restore skips the welcome popup but still resets the running total and fail count
        /// through the intro.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction BuildRestoreAnimation(PickBonusStartModel dto, AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer)
        {
            return BuildIntroAnimation(dto, actionFactoryContainer);
        }

        /// <summary>
        /// Only plays the click sound. The choice is stored because the response that follows lists
        /// every revealed item, and the response animation must find the one just clicked.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer)
        {
            _selectedItem = userChoice;

            return AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer)
                .Sound.PlaySound("sound_click", false)
                .Build();
        }

        /// <summary>
        /// Set by BuildClickAnimation and read by BuildClickResponseAnimation.
        /// </summary>
        private UserActionResult _selectedItem;
        /// <summary>
        /// Number of fail markers already shown; after each increment, the marker to animate is at
        /// index _failsCount - 1.
        /// </summary>
        private int _failsCount;
        /// <summary>
        /// Running total shown in txt_totalWin between clicks.
        /// </summary>
        private double _currentTotalWin;

        public Monosyne.Actions.Interval.AbstractIntervalAction BuildClickResponseAnimation(PickBonusClickModel dto, AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);

            // First throws InvalidOperationException when no selected item has the clicked id, so
            // the response must include the clicked item flagged as selected.
            var selectedItem = dto.SelectedItems.First(item => item.IsSelected && item.ItemId == _selectedItem.UserChoose);

            builder
                .Text.ChangeText($"item_{selectedItem.ItemId}", _truncatedValueFormatter.Format(selectedItem.WinValue))
                .Sound.PlaySound(ItemContentToSoundMapping[selectedItem.WinType], false)
                .State.WaitState($"item_{selectedItem.ItemId}", WinTypeToStateMapping[selectedItem.WinType])
                .General.Custom(PlayClickResultSound(selectedItem, actionFactoryContainer))
                .Button.SetTouchable($"item_{selectedItem.ItemId}", false);

            // The counter is incremented before UpdateFailsIndicator runs because that method
            // reads _failsCount while building its state name. With one fail restored, the next
            // pirate raises it to 2 and animates "pirates_1".
            if (selectedItem.WinType != "COINS_MULTIPLIER")
            {
                _failsCount++;
                builder.General.Custom(UpdateFailsIndicator(actionFactoryContainer, selectedItem.WinType));
            }

            // The total fades out, changes and fades back in only for a positive value, so pirate
            // picks leave the total untouched.
            if (selectedItem.WinValue > 0)
            {
                _currentTotalWin += selectedItem.WinValue;

                builder.State.WaitState("totalWinContainer", "fade_out");
                builder.Text.ChangeText("txt_totalWin", _truncatedValueFormatter.Format(_currentTotalWin));
                builder.State.WaitState("totalWinContainer", "fade_in");
            }

            // On finish, the text is overwritten with the server's WinAmount rather than the
            // locally summed total. Then unpicked items are dimmed and the finish event is sent
            // with the win data. Last, the end popup gets a sound chosen by bonus type and the
            // floor-formatted amount.
            if (dto.State == MiniGameClickState.Finish)
            {
                var winType = dto.WinData.BonusGameInfo.Type;

                builder.Text.ChangeText("txt_totalWin", _truncatedValueFormatter.Format(dto.WinData.WinAmount));

                builder.General.Custom(BuildDimmedResults(actionFactoryContainer, dto.SelectedItems));

                builder.Event.DispatchEvent("BonusGameFinishedWithPrize", dto.WinData);

                builder.General.Custom(BuildPopupAnimation(
                    actionFactoryContainer,
                    new BonusGamePopupInfo("end_popup",
                    winType,
                    new BonusGameEndPopupData(WinTypeToEndPopupSoundMapping[winType], _floorDigitFormatter.Format(dto.WinData.WinAmount))))
                );
            }

            return builder.Build();
        }

        /// <summary>
        /// Coin picks play the total win sound; every other win type plays the pirate appearance
        /// sound.
        /// </summary>
        private Monosyne.Actions.Interval.AbstractIntervalAction PlayClickResultSound(PickBonusItemInfo currentItem, AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);

            if (currentItem.WinType == "COINS_MULTIPLIER")
            {
                builder.Sound.PlaySound("sound_totalWin", false);
            }
            else
            {
                builder.Sound.PlaySound("sound_appearPirat", false);
            }

            return builder.Build();
        }

        /// <summary>
        /// The ?? "" fallback passes an empty state name when the mapping yields null for this win
        /// type.
        /// </summary>
        private Monosyne.Actions.Interval.AbstractIntervalAction UpdateFailsIndicator(AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer, string currentItemWinType)
        {
            return AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer)
                .State.WaitState($"pirates_{_failsCount - 1}", FailIndicationToStateMapping[currentItemWinType] ?? "")
                .Build();
        }

        /// <summary>
        /// Dispatches the popup event and waits for it, so any series holding this action pauses
        /// until the event is reported complete.
        /// </summary>
        private Monosyne.Actions.Interval.AbstractIntervalAction BuildPopupAnimation(AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer, BonusGamePopupInfo bonusGamePopupInfo)
        {
            return AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer)
                .Event.DispatchAndWaitEvent("ShowBonusGamePopup", bonusGamePopupInfo)
                .Build();
        }

        /// <summary>
        /// Only items not flagged selected are dimmed, using the "_dim" variant of their win state
        /// and showing their value. Each such item also adds a background sound stop and a
        /// Delay(5000) to the same parallel group. If every item is selected, the group is empty.
        /// </summary>
        private Monosyne.Actions.Interval.AbstractIntervalAction BuildDimmedResults(AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer, System.Collections.Generic.List<PickBonusItemInfo> selectedItems)
        {
            var builder = AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(actionFactoryContainer);

            foreach (var item in selectedItems)
            {
                if (!item.IsSelected)
                {
                    builder.State.ChangeState($"item_{item.ItemId}", $"{WinTypeToStateMapping[item.WinType]}_dim", false);
                    builder.Text.ChangeText($"item_{item.ItemId}", _truncatedValueFormatter.Format(item.WinValue));
                    builder.Sound.StopSound("sound_bg");
                    builder.General.Delay(5000);
                }
            }

            return builder.Build();
        }
    }
}
