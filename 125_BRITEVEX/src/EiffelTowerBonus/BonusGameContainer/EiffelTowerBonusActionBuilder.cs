/*
 * Turns the Eiffel Tower bonus models into animation sequences for the start, restore, click and
 * click-response phases, and each public method returns the action built by a fresh series
 * AnimationBuilder. Start and restore set items to inactive and write the bet and multiplier
 * texts, then reveal the active row. A click response reveals the chosen item, shows the rest of
 * its row and, on a win-all row, adds the coin multipliers to the total. It then highlights the
 * next row, dims the remaining rows, or ends with the finish popup. The _isStartVo flag links
 * BuildStartAnimation and BuildClickAnimation, and GetStateName maps item state and win type to
 * clip state names.
 */
using EventBus.Events.Data;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.EiffelTowerBonus.BonusGameContainer.Models;
using BRITEVEX.EiffelTowerBonus.Contracts;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using System;
using System.Linq;

namespace BRITEVEX.EiffelTowerBonus.BonusGameContainer
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class EiffelTowerBonusActionBuilder : IMinigameActionBuilder<EiffelTowerBonusStartModel, EiffelTowerBonusClickModel>
    {
        #region Const fields

        /// <summary>
        /// Formats the total multiplier text, the count-up progress, the end formula and the
        /// total-win text.
        /// </summary>
        private static readonly RangeFormatContainer SimpleRangeFormat = new RangeFormatContainer(
            TextValueFormatter.RangeFormatterInfoPresets.SimpleRangeFormatContainer);

        /// <summary>
        /// Formats every average-bet text.
        /// </summary>
        private static readonly RangeFormatContainer DefaultRangeFormat = new RangeFormatContainer(
            TextValueFormatter.RangeFormatterInfoPresets.DefaultRangeFormatterInfos);

        #endregion

        #region Fields

        /// <summary>
        /// Read for the sound button state and the sound-enabled events. Toggled only by
        /// ToggleSound.
        /// </summary>
        private readonly IBonusGameSoundSwitcher _bonusGameSoundSwitcher;
        /// <summary>
        /// When true, the start popup's own bet label also gets the bet/average_bet state.
        /// </summary>
        private readonly bool _needChangeTextOnStartPopup;
        /// <summary>
        /// Picks the random voice-over clip numbers.
        /// </summary>
        private readonly Random _random;

        /// <summary>
        /// Static, so every constructor call overwrites it for all instances. SetRowMultipliers
        /// uses it for the per-item multiplier text.
        /// </summary>
        private static RangeFormatContainer xRangeFormat;
        /// <summary>
        /// Set by BuildStartAnimation and cleared by the first item click. While it is true, clicks
        /// wait on the start voice-over group sound_randomSet_0 instead of sound_randomSet_1.
        /// </summary>
        private bool _isStartVo;
        #endregion

        public EiffelTowerBonusActionBuilder(bool xRangeAfterFormat, IBonusGameSoundSwitcher bonusGameSoundSwitcher,
            bool needChangeTextOnStartPopup)
        {
            _bonusGameSoundSwitcher = bonusGameSoundSwitcher;
            _needChangeTextOnStartPopup = needChangeTextOnStartPopup;
            // The flag chooses between the after-multiplier and before-multiplier presets.
            xRangeFormat = new RangeFormatContainer(xRangeAfterFormat
                ? TextValueFormatter.RangeFormatterInfoPresets.SimpleAfterMultiplierRangeFormatContainer
                : TextValueFormatter.RangeFormatterInfoPresets.SimpleBeforeMultiplierRangeFormatContainer);
            _random = new Random();
        }

        #region Implementation of IMinigameActionBuilder

        /// <summary>
        /// The steps run in order. First the sound flag is dispatched, all items are made inactive
        /// and the texts are written. Then the start popup is shown and closed by btn_start,
        /// main_mc goes through transition to game, and only then are the active row intros and the
        /// start voice-over played.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction BuildStartAnimation(EiffelTowerBonusStartModel startModel, IActionFactoryContainer actionFactoryContainer)
        {
            _isStartVo = true;
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // Dispatched first, so listeners know the sound setting before any sound state plays.
            builder.Event.DispatchEvent("IsSoundOnBonusStartEnabled", _bonusGameSoundSwitcher.IsSoundsEnabled());

            DisableAllItemsAnimations(builder, startModel);

            // A non-slot launch labels the value as "bet", otherwise as "average_bet". The same
            // name is reused for the popup label below.
            var stateName = startModel.IsNonSlotLaunch ? "bet" : "average_bet";
            builder.State.ChangeState("average_bet_label", stateName);

            builder
                .Text
                .ChangeText("average_bet",DefaultRangeFormat.Format(startModel.AverageBet))
                .Text
                .ChangeText("total_multiplier",SimpleRangeFormat.Format(startModel.TotalAmount));
            builder.Text.ChangeText("count_bet", DefaultRangeFormat.Format(startModel.AverageBet));
            // Needed for backward compatibility with old popup animation
            if (_needChangeTextOnStartPopup)
            {
                builder.State.ChangeState("start_average_bet_label", stateName);
            }

            // Each WaitState blocks the series until that clip finishes. The game screen is
            // therefore reached only after the start button is clicked and the popup has hidden.
            builder
                .State
                .WaitState("start_popup", "show")
                .Button
                .WaitForClick("btn_start")
                .State
                .WaitState("start_popup", "hide")
                .State
                .ChangeState("sound_pick_lines_bg", "play")
                .State
                .ChangeState("btn_sound", _bonusGameSoundSwitcher.IsSoundsEnabled() ? "on" : "off")
                .State
                .WaitState("main_mc", "transition")
                .State
                .WaitState("main_mc", "game");
            // Runs after main_mc reaches "game", so the item intros play on the visible board.
            BuildStartAnimations(builder, startModel);
            PlayStartVoiceOvers(builder);

            return builder.Build();
        }

        /// <summary>
        /// Rebuilds an interrupted game without the start popup. It jumps main_mc straight to
        /// "game", replays every finished row in static states, highlights the current row and
        /// plays an in-game voice-over.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction BuildRestoreAnimation(EiffelTowerBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            builder.Event.DispatchEvent("IsSoundOnBonusStartEnabled", _bonusGameSoundSwitcher.IsSoundsEnabled());
            builder.State.ChangeState("main_mc", "game").State.ChangeState("sound_pick_lines_bg", "play");
            builder.Text
                .ChangeText("average_bet", DefaultRangeFormat.Format(dto.AverageBet))
                .Text
                .ChangeText("total_multiplier", SimpleRangeFormat.Format(dto.TotalAmount));
            DisableAllItemsAnimations(builder, dto);
            var bettingText = dto.IsNonSlotLaunch ? "bet" : "average_bet";
            builder.State.ChangeState("average_bet_label", bettingText);
            // These are the rows already played. For example, CurrentRow 2 gives rows 0 and 1, and
            // CurrentRow 0 gives none, so only the current row is highlighted.
            var rangePassed = Enumerable.Range(0, dto.CurrentRow).ToArray();
            foreach (var i in rangePassed)
            {
                // With false, only coin items whose state is not Default get their multiplier
                // text.
                SetRowMultipliers(builder, dto.ItemsByRow[i],false);
                RestoreInRowItemsState(builder, dto.ItemsByRow[i], dto.WinAllInRow[i]);
            }

            // Indexes ItemsByRow with CurrentRow, so CurrentRow must be a valid row index here.
            HighlightNextRow(builder, dto.ItemsByRow[dto.CurrentRow]);
            // _isStartVo is left unchanged. On a fresh instance it is false, so the next item
            // click waits on sound_randomSet_1, the group played here.
            PlayInGameVoiceOvers(builder);

            return builder.Build();
        }

        /// <summary>
        /// Hobby actions are UI controls. Choice 0 opens the help page, 1 closes it, and any other
        /// value toggles sound. Every other action type is an item pick, numbered by item Id.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            // Read before _isStartVo is cleared below. The first pick after the start animation
            // therefore waits on the start voice-over group, and later picks wait on the in-game
            // group.
            var stringGroupIndex = _isStartVo ? "sound_randomSet_0" : "sound_randomSet_1";
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            if (userChoice.UserActionType == UserActionType.Hobby)
            {
                if (userChoice.UserChoose == 0)
                {
                    // Waits for the info button's down clip, disables the button and shows the
                    // help page before announcing that it opened.
                    builder.Group.Series()
                        .State.WaitState("btn_moreInfo", "down")
                        .State.ChangeState("btn_moreInfo", "disable")
                        .State.WaitState("helpPage", "show")
                        .Event.DispatchEvent("BonusGameInfoPageOpened", null)
                        .Group
                        .End();
                }
                else if (userChoice.UserChoose == 1)
                {
                    builder.Group.Series()
                        .State.WaitState("helpPage", "hide")
                        .State.ChangeState("btn_moreInfo", "up")
                        .Group
                        .End();
                }
                else
                {
                    // ToggleSound switches the volume while this action is being built, not when
                    // it plays.
                    builder.General.Custom(ToggleSound(actionFactoryContainer));
                }
            }
            else
            {
                // From here on, clicks use the in-game voice-over group.
                _isStartVo = false;
                AddVibrationAction(builder, Monosyne.Device.VibrateType.Light);
                // The item's down clip and the voice-over cleanup run in parallel. The cleanup
                // waits for the group's active "timer_" state and then resets it to "default", so
                // a new voice-over can start later.
                builder
                    .Group
                    .Parallel()
                    .State
                    .WaitState($"item_{userChoice.UserChoose}", "down")
                    .Group
                    .Series()
                    .State
                    .WaitActiveState(stringGroupIndex, "timer_", true)
                    .State
                    .ChangeState(stringGroupIndex, "default")
                    .Group
                    .End()
                    .Group
                    .End();
            }

            return builder.Build();
        }

        /// <summary>
        /// Switches the sound setting first, so the button state written next reflects the new
        /// setting.
        /// </summary>
        private Monosyne.Actions.Interval.AbstractIntervalAction ToggleSound(IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            _bonusGameSoundSwitcher.SwitchSoundVolume();
            builder.State.ChangeState("btn_sound",
                _bonusGameSoundSwitcher.IsSoundsEnabled() ? "on" : "off");
            return builder.Build();
        }

        /// <summary>
        /// CurrentRow is the row just played. After that row's reveal, a non-losing pick on a
        /// non-last row highlights the next row, and a losing pick on a non-last row dims all later
        /// rows. A win on the last row does neither. Every case then waits 1000 and runs
        /// ProcessFinishAnimation, which decides whether the game continues.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction BuildClickResponseAnimation(EiffelTowerBonusClickModel clickModel, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            BuildRowItemsAction(builder, clickModel);

            if (clickModel.LastWinType != ItemWinType.Lose && clickModel.IsLastRow == false)
            {
                HighlightNextRow(builder, clickModel.ItemsByRow[clickModel.CurrentRow + 1]);
            }

            if (clickModel.LastWinType == ItemWinType.Lose && clickModel.IsLastRow == false)
            {
                DimNextRows(builder, clickModel);
            }

            builder.General.Delay(1000)
                .General.Custom(ProcessFinishAnimation(clickModel, actionFactoryContainer));

            return builder.Build();
        }

        /// <summary>
        /// Reveals every row after CurrentRow in dim form, all in parallel. setOnDefault is true,
        /// so coin items still in Default state also show their multipliers. For example, a Default
        /// coin item gets "win_dim".
        /// </summary>
        private static void DimNextRows(IAnimationBuilder builder, EiffelTowerBonusClickModel clickModel)
        {
            builder.Group.Parallel();
            for (var i = 0; i < clickModel.ItemsByRow.Length; ++i)
            {
                if (i <= clickModel.CurrentRow)
                {
                    continue;
                }
                var items = clickModel.ItemsByRow[i];
                SetRowMultipliers(builder, items, true);
                foreach (var eachItem in items)
                {
                    var itemKey = $"item_{eachItem.Id}";
                    var winState = GetStateName(eachItem, false, true);
                    builder.State.WaitState(itemKey, winState);
                }
            }
            builder.Group.End();
        }

        /// <summary>
        /// Every item in a win-all row counts as active, and otherwise only the selected item does.
        /// For example, a Static coin item becomes "win_static" if active, else "win_dim_static".
        /// </summary>
        private static void RestoreInRowItemsState(IAnimationBuilder builder, ItemDto[] rowItemsData, bool isWinAllInRow)
        {
            builder.Group.Parallel();
            foreach (var item in rowItemsData)
            {
                var itemKey = $"item_{item.Id}";
                var state =
                    GetStateName(item, isWinAllInRow || item.Selected, true);
                builder.State.ChangeState(itemKey, state);
            }
            builder.Group.End();
        }

        /// <summary>
        /// A non-losing pick before the last row only plays the next in-game voice-over. A lose, or
        /// any pick on the last row, runs the end sequence.
        /// </summary>
        private Monosyne.Actions.Interval.AbstractIntervalAction ProcessFinishAnimation(EiffelTowerBonusClickModel clickModel,
            IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            if (clickModel.IsLastRow == false && clickModel.LastWinType != ItemWinType.Lose)
            {
                PlayInGameVoiceOvers(builder);
                return builder.Build();
            }
            // The win amount from WinData is the value shown as the total win and as the result of
            // the formula.
            var totalMultiplier = clickModel.WinData.WinAmount;
            builder
                .General.Delay(1000)
                .State.ChangeState("sound_pick_lines_bg", "default")
                .State.ChangeState("sound_randomSet_1", "default");
            // Ticket games also play the ticket intro and dispatch the level-up event before the
            // end popup.
            if(clickModel.IsTicketGame)
            {
                builder
                    .State.ChangeState("first_visit_ticket", "intro")
                    .Event.DispatchEvent("ProgressMapLevelUp", null);
            }
            var betText = clickModel.IsNonSlotLaunch ? "bet" : "average_bet";
            // Builds text of the form "bet x total = win", with each value passed through
            // SimpleRangeFormat.
            builder
                .Text
                .ChangeText("formula_txt", $"{SimpleRangeFormat.Format(clickModel.AverageBet)} x {SimpleRangeFormat.Format(clickModel.TotalAmount)} = {SimpleRangeFormat.Format(totalMultiplier)}")
                .Text
                .ChangeText("txt_totalWin", SimpleRangeFormat.Format(totalMultiplier))
                .State
                .ChangeState("total_prize", betText)
                .State
                .WaitState("end_popup", "show")
                .Button
                .WaitForClick("btn_backToGame")
                .Event
                .DispatchEvent("BonusGameFinishedWithPrize", clickModel.WinData)
                .State
                .ChangeState("end_popup", "default")
                .Event.DispatchEvent("IsSoundOnBonusEndEnabled", _bonusGameSoundSwitcher.IsSoundsEnabled());

            return builder.Build();
        }

        /// <summary>
        /// Every item in the row plays "intro" and then switches to "up", with the items running in
        /// parallel.
        /// </summary>
        private static void HighlightNextRow(IAnimationBuilder builder, ItemDto[] nextRowItems)
        {
            builder.Group.Parallel();
            foreach (var item in nextRowItems)
            {
                var itemKey = $"item_{item.Id}";

                builder.Group.Series()
                    .State.WaitState(itemKey, "intro")
                    .State.ChangeState(itemKey, "up")
                    .Group.End();
            }

            builder.Group.End();
        }

        /// <summary>
        /// UserSelection is used as an index into LastItemsInRow, not as an item Id. The
        /// multipliers are written before the selected item is revealed. The other items are then
        /// shown, and a win-all row finally adds its coin multipliers to the total.
        /// </summary>
        private static void BuildRowItemsAction(IAnimationBuilder builder, EiffelTowerBonusClickModel clickModel)
        {
            var rowItemsData = clickModel.LastItemsInRow;
            var winAll = clickModel.WinAllInRow[clickModel.CurrentRow];
            var selectedItemIndex = clickModel.UserSelection;

            SetRowMultipliers(builder,rowItemsData, false);
            AnimateSelectedItem(builder, rowItemsData[selectedItemIndex], clickModel.TotalAmount, clickModel.AverageBet);
            ShowOtherItemsInRow(builder, rowItemsData, winAll, selectedItemIndex);
            if (winAll)
            {
                FlyMultipliers(builder, rowItemsData, clickModel.TotalAmount, clickModel.AverageBet);
            }
        }

        /// <summary>
        /// Sums the multipliers of the coin items and counts total_multiplier up to the new total.
        /// For example, a total of 10 with coin multipliers 2 and 3 gives a sum of 5, so the text
        /// runs from 5 to 10 over 200.
        /// </summary>
        private static void FlyMultipliers(IAnimationBuilder builder, ItemDto[] rowItemsData, long totalMultiplier, double averageBet)
        {
            builder.Group.Parallel();
            builder.Sound.PlaySound("multiplier_added_to_total");
            var sum = 0.0d;
            foreach (var eachItem in rowItemsData)
            {
                if (eachItem.WinType == ItemWinType.Coins)
                {
                    var key = $"item_{eachItem.Id}";
                    builder.State.WaitState(key, "win_finish");
                    sum += eachItem.Multiplier;
                }
            }
            builder.Group.End();
            builder.Text.AnimateTextProgress($"total_multiplier",
                totalMultiplier - sum,
                totalMultiplier, 200, SimpleRangeFormat);
            builder.Text.ChangeText($"average_bet", DefaultRangeFormat.Format(averageBet));
        }

        /// <summary>
        /// The selected index is skipped because AnimateSelectedItem already handles it.
        /// isWinAllInRow decides whether the other items show as active or dimmed.
        /// </summary>
        private static void ShowOtherItemsInRow(IAnimationBuilder builder, ItemDto[] rowItemsData, bool isWinAllInRow,
            int selectedIndex)
        {
            builder.Group.Parallel();

            for (var i = 0; i < rowItemsData.Length; i++)
            {
                if (i == selectedIndex)
                {
                    continue;
                }

                var item = rowItemsData[i];
                var itemKey = $"item_{item.Id}";
                var winState =
                    GetStateName(item, isWinAllInRow, false);

                builder.State.WaitState(itemKey, winState);
            }

            builder.Group.End();
        }

        /// <summary>
        /// The win clip and the vibration (medium, for a win-all item) run in series, in parallel
        /// with the reveal sound for a coin item. A coin item then plays "win_finish" and counts
        /// the total up by its multiplier. For example, a total of 12 with multiplier 4 counts from
        /// 8 to 12.
        /// </summary>
        private static void AnimateSelectedItem(IAnimationBuilder builder, ItemDto selectedItem, long totalMultiplier, double averageBet)
        {
            var itemKey = $"item_{selectedItem.Id}";
            var winState =
                GetStateName(selectedItem, true, false);

            builder.Group.Parallel();

            builder.Group.Series()
                .State.WaitState(itemKey, winState);
            if (selectedItem.WinType == ItemWinType.WinAll)
            {
                AddVibrationAction(builder, Monosyne.Device.VibrateType.Medium);
            }
            builder.Group.End();

            if (selectedItem.WinType == ItemWinType.Coins)
            {
                builder.Sound.PlaySound("reveal_multiplier");
            }

            builder.Group.End();

            if (selectedItem.WinType == ItemWinType.Coins)
            {
                builder.Group.Parallel()
                    .State.WaitState(itemKey, "win_finish")
                    .Sound.PlaySound("multiplier_added_to_total").Group.End();
                builder.Text
                    .AnimateTextProgress($"total_multiplier",
                        totalMultiplier - selectedItem.Multiplier,
                        totalMultiplier, 200, SimpleRangeFormat)
                    .Text.ChangeText($"average_bet", DefaultRangeFormat.Format(averageBet));
            }
        }

        /// <summary>
        /// Writes multiplier text only on coin items, and only if their state is not Default or
        /// setOnDefault is true. The writes are grouped in parallel.
        /// </summary>
        private static void SetRowMultipliers(IAnimationBuilder builder, ItemDto[] rowItemsData, bool setOnDefault)
        {
            builder.Group.Parallel();
            foreach (var item in rowItemsData)
            {
                var shouldChangeMultiplier = (item.ItemState != ItemState.Default || setOnDefault) && item.WinType == ItemWinType.Coins;
                if (shouldChangeMultiplier)
                {
                    var itemKey = $"item_{item.Id}";
                    var multiplier = item.Multiplier;
                    builder.Text.ChangeText(itemKey, xRangeFormat.Format(multiplier));
                }
            }
            builder.Group.End();
        }

        /// <summary>
        /// Maps an item's state and win type to a clip state name. isRestoring only picks the
        /// static variants of Win items. isActiveItem only matters for Static items and for states
        /// that are neither Win, Dim, Default nor Static. Every unmatched case falls back to
        /// "lose_dim".
        /// </summary>
        private static string GetStateName(ItemDto selectedItem, bool isActiveItem = false, bool isRestoring = false)
        {
            if (selectedItem.ItemState == ItemState.Win)
            {
                switch (selectedItem.WinType)
                {
                    case ItemWinType.Coins:
                    {
                        if (isRestoring)
                        {
                            return "win_static";
                        }

                        return "win";
                    }
                    case ItemWinType.WinAll:
                    {
                        if (isRestoring)
                        {
                            return "win_all_static";
                        }

                        return "win_all";
                    }
                }

                return "lose_dim";
            }

            // Dim and Default items map by win type only, so both flags are ignored here.
            if (selectedItem.ItemState == ItemState.Dim || selectedItem.ItemState == ItemState.Default)
            {
                switch (selectedItem.WinType)
                {
                    case ItemWinType.Coins:
                        return "win_dim";
                    case ItemWinType.WinAll:
                        return "win_all_dim";
                    case ItemWinType.Lose:
                        return "lose_dim";

                }

                return "lose_dim";
            }

            // For example, a Static WinAll item gives "win_all_static" if active, else
            // "win_all_dim_static".
            if (selectedItem.ItemState == ItemState.Static)
            {
                switch (selectedItem.WinType)
                {
                    case ItemWinType.Coins:
                        return isActiveItem ? "win_static" : "win_dim_static";
                    case ItemWinType.WinAll:
                        return isActiveItem ? "win_all_static" : "win_all_dim_static";
                    case ItemWinType.Lose:
                        return "win_lose_dim_static";
                }

                return "lose_dim";
            }

            // For an active item in any remaining state, the chosen item shows "lose" and the
            // others show "win_lose_dim_static".
            if (isActiveItem)
            {
                return selectedItem.Selected ? "lose" : "win_lose_dim_static";
            }
            return "lose_dim";
        }

        /// <summary>
        /// Covers only rows 0 to 3, so ItemsByRow must hold at least four rows.
        /// </summary>
        private static void DisableAllItemsAnimations(IAnimationBuilder builder, EiffelTowerBonusStartModel startModel)
        {
            builder.Group.Parallel();
            for (var i = 0; i < 4; i++)
            {
                foreach (var item in startModel.ItemsByRow[i])
                {
                    var itemKey = $"item_{item.Id}";
                    builder.State.ChangeState(itemKey, "inactive");
                }
            }

            builder.Group.End();
        }

        /// <summary>
        /// The touch hint plays its clip and resets while the current row's items play their
        /// intros, all in parallel.
        /// </summary>
        private static void BuildStartAnimations(IAnimationBuilder builder, EiffelTowerBonusStartModel startModel)
        {
            builder.Group.Parallel();
            builder.Group.Series()
                        .State.WaitState("touch_select", "anim")
                        .State.ChangeState("touch_select", "default")
                        .Group.End();
            foreach (var item in startModel.ItemsByRow[startModel.CurrentRow])
            {
                var itemKey = $"item_{item.Id}";
                builder.Group.Series()
                    .State.WaitState(itemKey, "intro")
                    .State.ChangeState(itemKey, "up")
                    .Group.End();
            }

            builder.Group.End();
        }

        private void PlayStartVoiceOvers(IAnimationBuilder builder)
        {
            // Random.Next excludes its upper bound, so the clip is timer_1 to timer_7.
            var currentVo = $"timer_{_random.Next(1, 8)}";
            builder.General.Delay(100).State.ChangeState("sound_randomSet_0", currentVo);
        }

        private void PlayInGameVoiceOvers(IAnimationBuilder builder)
        {
            // Gives timer_1 to timer_9. The 100 delay comes before the state change.
            var currentVo = $"timer_{_random.Next(1, 10)}";
            builder.General.Delay(100).State.ChangeState("sound_randomSet_1", currentVo);
        }

        /// <summary>
        /// Publishes a "Vibration" request carrying the vibrate type as an int.
        /// </summary>
        private static void AddVibrationAction(IAnimationBuilder builder, Monosyne.Device.VibrateType type)
        {
            builder.Event.PublishRequestEvent<UnitSerializable>("Vibrate", new VibrateData()
            {
                VibrateType = (int)type
            }, "Vibration");
        }

        #endregion
    }
}
