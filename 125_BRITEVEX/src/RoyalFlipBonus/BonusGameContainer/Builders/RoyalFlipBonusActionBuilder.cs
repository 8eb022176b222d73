/*
 * Builds the animation action sequences for a pick-a-coin bonus game: the intro popup, the replay
 * of a resumed session, each click's reaction and the closing prize popup. Every public Build
 * method creates a series builder from the given factory container, chains state, text, sound,
 * wait and event steps onto it, and returns the built action. The builder keeps mutable fields
 * between calls: _isNonSlotLaunch is written only by the start and restore builds and read later
 * by the help page and end popup, so one of those builds should run before any click animation.
 * The shared sound switcher is queried for the button state and toggled by the sound button.
 */
using EventBus.Events.Data;
using Monosyne.Actions.Interval;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.RoyalFlipBonus.BonusGameContainer.Models;
using BRITEVEX.RoyalFlipBonus.Contracts;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Device;

namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer.Builders
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class RoyalFlipBonusActionBuilder : IMinigameActionBuilder<RoyalFlipBonusStartModel,
        RoyalFlipBonusClickModel>
    {
        /// <summary>
        /// Read to pick the "on"/"off" button state and the start/end sound events, and toggled by
        /// ToggleSound.
        /// </summary>
        private readonly IBonusGameSoundSwitcher _bonusGameSoundSwitcher;

        /// <summary>
        /// Stays false until BuildStartAnimation or BuildRestoreAnimation copies it from the start
        /// model; it chooses "up" or "default" for the start, help and end popup states.
        /// </summary>
        private bool _isNonSlotLaunch;
        /// <summary>
        /// Set to true at the start of every click response; only a Collect pick clears it, which
        /// stops unselected coins from being switched back to "up".
        /// </summary>
        private bool _shouldPlayHighLightAnimationForUnselectedCoins;

        /// <summary>
        /// One static formatter shared by all instances, used only for the numbers in the end
        /// popup.
        /// </summary>
        private static readonly RangeFormatContainer RangeFormat =
            new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);

        public AbstractIntervalAction BuildStartAnimation(
            RoyalFlipBonusStartModel startModel, IActionFactoryContainer actionFactoryContainer)
        {
            // Stored before building so later click and help animations use the same launch mode.
            _isNonSlotLaunch = startModel.IsNonSlotLaunch;
            return CreateStartAnimation(startModel, actionFactoryContainer).Build();
        }

        public RoyalFlipBonusActionBuilder(IBonusGameSoundSwitcher bonusGameSoundSwitcher)
        {
            _bonusGameSoundSwitcher = bonusGameSoundSwitcher;
        }

        public AbstractIntervalAction BuildRestoreAnimation(RoyalFlipBonusStartModel startModel,
            IActionFactoryContainer actionFactoryContainer)
        {
            _isNonSlotLaunch = startModel.IsNonSlotLaunch;
            // Restore reuses the full intro sequence, so the restored coins are applied only after
            // the "main_mc" transition wait finishes.
            var animationBuilder = CreateStartAnimation(startModel, actionFactoryContainer);
            RestoreState(animationBuilder, startModel);
            return animationBuilder.Build();
        }

        public IAnimationBuilder CreateStartAnimation(RoyalFlipBonusStartModel startModel,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // Example: an average bet of 2.5 with a total multiplier of 4 gives a total win of 10.
            var totalWin = startModel.AverageBet * startModel.TotalAmount;

            // The label gets readable text while the sprite gets a state name with an underscore;
            // both follow the same launch flag.
            var averageBetName = startModel.IsNonSlotLaunch ? "active bet" : "average bet";

            var averageBetSpriteName = startModel.IsNonSlotLaunch ? "active_bet" : "average_bet";
            animationBuilder.Event.DispatchEvent("IsSoundOnBonusStartEnabled", _bonusGameSoundSwitcher.IsSoundsEnabled());
            animationBuilder.State.ChangeState("average_bet_label", averageBetName, false);
            animationBuilder.State.ChangeState("average_bet", averageBetSpriteName, false);
            // Both "bet_total" and "count_bet" show the average bet.
            animationBuilder.Text.ChangeText("bet_total", startModel.AverageBet.ToShorthandStringWithFractional())
                .Text.ChangeText("count_bet", startModel.AverageBet.ToShorthandStringWithFractional())
                .Text.ChangeText("multiplier_total", $"X{startModel.TotalAmount}")
                .Text.ChangeText("win_total", totalWin.ToShorthandStringWithFractional());

            // The start popup and its "btn_start" click wait are added only in the Prepare state;
            // in any other state the sequence goes straight to the background sound and
            // transition.
            if (startModel.StartState == MiniGameStartState.Prepare)
            {
                animationBuilder
                    .State.ChangeState("StartPopupBonusManiaId",
                        _isNonSlotLaunch ? "up" : "default", false)
                    .State.WaitState("start_popup", "show")
                    .Button.WaitForClick("btn_start")
                    .State.WaitState("start_popup", "hide");
            }

            animationBuilder.State.ChangeState("bonus_bg_sound", "play", false)
                .State.ChangeState("btn_sound", _bonusGameSoundSwitcher.IsSoundsEnabled() ? "on" : "off", false)
                .State.WaitState("main_mc", "transition");

            return animationBuilder;
        }


        /// <summary>
        /// All restored coins and the bottom panel change in one parallel group; the Group.End call
        /// must stay paired with Group.Parallel or later steps would land inside the group.
        /// </summary>
        private void RestoreState(IAnimationBuilder builder, RoyalFlipBonusStartModel model)
        {
            builder.Group.Parallel();

            model.Table.Items.ForEach(item => { RestoreCoinState(builder, item); });

            RestoreBottomPanelText(builder, model);

            builder.Group.End();
        }

        private void RestoreCoinState(IAnimationBuilder builder, RoyalFlipBonusItemDto item)
        {
            // Coins that were not picked keep their default look.
            if (!item.Selected)
            {
                return;
            }

            // Only multiplier coins get their value written, into the same "c" text field that the
            // live reveal fills.
            if (item.WinType == ItemType.Multiplier)
            {
                builder.Text.ChangeText($"multi_txt{item.Id}c", $"x{item.MultiplierValue}");
            }

            // Every selected coin that is not a multiplier is shown with the "win_RF1_static"
            // state.
            var state = item.WinType == ItemType.Multiplier ? "win_multi_static" : "win_RF1_static";
            var mcName = $"item_{item.Id}";
            builder.State.ChangeState(mcName, state, false);
        }

        private void RestoreBottomPanelText(IAnimationBuilder builder, RoyalFlipBonusStartModel model)
        {
            var multiplierTotal = model.TotalAmount;
            // Same product as the start animation, so the panel shows the multiplier total and the
            // win it produces.
            var totalWin = model.AverageBet * multiplierTotal;
            builder.Text.ChangeText("multiplier_total", $"X{multiplierTotal}")
                .Text.ChangeText("win_total", totalWin.ToShorthandStringWithFractional());
        }


        /// <summary>
        /// Interact actions are routed to the help and sound controls, where UserChoose is a
        /// selection index; any other action is a coin pick, where UserChoose is the item id whose
        /// "down" state is awaited after a soft vibration.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer)
        {
            if (userChoice.UserActionType == UserActionType.Interact)
            {
                return HandleInteract(actionFactoryContainer, userChoice.UserChoose);
            }

            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            AddVibrationAction(animationBuilder, VibrateType.Soft);
            animationBuilder.State.WaitState($"item_{ userChoice.UserChoose }", "down");
            return animationBuilder.Build();
        }

        private AbstractIntervalAction HandleInteract(IActionFactoryContainer actionFactoryContainer, int selection)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // Selection 0 opens the help page: the button plays "down" and is disabled while the
            // page shows, then the open event fires once the page reaches "static".
            if (selection == 0)
            {
                animationBuilder.Group.Series()
                    .State.WaitState("btn_moreInfo", "down")
                    .State.ChangeState("btn_moreInfo", "disable", false)
                    .State.ChangeState("HelpPageBonusManiaId",
                        _isNonSlotLaunch ? "up" : "default", false)
                    .State.WaitState("helpPage", "show")
                    .State.WaitState("helpPage", "static")
                    .Event.DispatchEvent("BonusGameInfoPageOpened")
                    .Group.End();
            }
            else if (selection == 1)
            {
                // Selection 1 hides the help page and re-enables the info button by returning it
                // to "up".
                animationBuilder.Group.Series()
                    .State.WaitState("helpPage", "hide")
                    .State.ChangeState("btn_moreInfo", "up", false)
                    .Group.End();
            }
            else
            {
                // Any selection other than 0 or 1 toggles the sound.
                animationBuilder.General.Custom(ToggleSound(actionFactoryContainer));
            }

            return animationBuilder.Build();
        }


        private AbstractIntervalAction ToggleSound(IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // The volume is switched when the action is built, not when it plays; the button state
            // is read after the switch, so it shows the new setting.
            _bonusGameSoundSwitcher.SwitchSoundVolume();
            builder.State.ChangeState("btn_sound", _bonusGameSoundSwitcher.IsSoundsEnabled() ? "on" : "off", false);
            return builder.Build();
        }


        public AbstractIntervalAction BuildClickResponseAnimation(RoyalFlipBonusClickModel clickModel,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Sequence: the reveal for the picked coin, a 1000 delay, then the end sequence if the
            // game closes.
            var animationBuilder = CreateDuringClickAnimation(clickModel, actionFactoryContainer);

            animationBuilder.General.Delay(1000)
                .General.Custom(CreateAfterClickAnimation(clickModel, actionFactoryContainer));

            return animationBuilder.Build();
        }

        private IAnimationBuilder CreateDuringClickAnimation(RoyalFlipBonusClickModel clickModel,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Reset here so the flag left over from an earlier Collect pick does not carry into
            // this click.
            _shouldPlayHighLightAnimationForUnselectedCoins = true;

            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            var pickedItem = clickModel.PickedItem;
            var mcContainerName = $"item_{pickedItem.Id}";
            // All unselected coins are first set to "static" in parallel while the pick is
            // revealed.
            PlayHighlightAnimationForAllUnselectedItems(animationBuilder, clickModel.NotSelectedItems, "static");

            switch (clickModel.ItemTypeWin)
            {
                case ItemType.Multiplier:
                {
                    var totalWin = clickModel.AverageBet * clickModel.TotalAmount;
                    // The counter starts from the win before this multiplier. Example: average bet
                    // 2, total amount 5, current amount 3 gives a total win of 10 and a start
                    // value of 10 − 6 = 4, so "win_total" animates from 4 to 10.
                    var currentWin = totalWin - clickModel.AverageBet * clickModel.CurrentAmount;

                    // The coin's "a" and "b" texts are set before the reveal sound and "c" after
                    // it; the group then waits for the coin's "win_multi" state and the multiplier
                    // win animation before the bottom panel updates.
                    animationBuilder.Group.Series()
                        .State.ChangeState(mcContainerName, "static", false)
                        .Text.ChangeText($"multi_txt{pickedItem.Id}a", $"x{clickModel.CurrentAmount}")
                        .Text.ChangeText($"multi_txt{pickedItem.Id}b", $"x{clickModel.CurrentAmount}")
                        .Sound.PlaySound("multiplier_reveal", false)
                        .Text.ChangeText($"multi_txt{pickedItem.Id}c", $"x{clickModel.CurrentAmount}")
                        .State.WaitState(mcContainerName, "win_multi")
                        .State.WaitState($"multiplier{pickedItem.Id}_win", $"item{pickedItem.Id}_multi")
                        .Group.End()
                        .Text.ChangeText("bet_total", clickModel.AverageBet.ToShorthandStringWithFractional())
                        .Sound.PlaySound("number_increment", false)
                        .Text.ChangeText("multiplier_total", $"X{clickModel.TotalAmount}")
                        .Text.AnimateTextProgress("win_total",
                            currentWin, totalWin, 200, new ShorthandStringWithFractionalFormatter(),
                            true, false, true)
                        .Sound.PlaySound("number_increment", false);

                    break;
                }

                case ItemType.Collect:
                {
                    _shouldPlayHighLightAnimationForUnselectedCoins = false;
                    var totalWin = clickModel.AverageBet * clickModel.TotalAmount;

                    // The "win_RF2" wait runs in parallel with a series that delays 7700 and then
                    // vibrates strongly; the double Group.End closes the inner series and then the
                    // parallel group, so the panel texts change only after both branches finish.
                    animationBuilder.Group.Parallel().State.WaitState(mcContainerName, "win_RF2")
                        .Group.Series().General.Delay(7700);
                    AddVibrationAction(animationBuilder, VibrateType.Strong);    
                    animationBuilder.Group.End().Group.End()
                        .Text.ChangeText("bet_total", clickModel.AverageBet.ToShorthandStringWithFractional())
                        .Text.ChangeText("multiplier_total", $"X{clickModel.TotalAmount}")
                        .Text.ChangeText("win_total", totalWin.ToShorthandStringWithFractional());
                    break;
                }

                case ItemType.None:
                {
                    // Same parallel layout as Collect, but the coin is first set to "static" and
                    // then plays "win_RF1"; the unselected coins are afterwards returned to "up".
                    animationBuilder.State.ChangeState(mcContainerName, "static", false)
                        .Group.Parallel().State.WaitState(mcContainerName, "win_RF1")
                        .Group.Series().General.Delay(7700);
                    AddVibrationAction(animationBuilder, VibrateType.Strong);    
                    animationBuilder.Group.End().Group.End();
                    break;
                }
            }

            // False only after a Collect pick, which leaves the unselected coins in "static".
            if (_shouldPlayHighLightAnimationForUnselectedCoins)
            {
                PlayHighlightAnimationForAllUnselectedItems(animationBuilder, clickModel.NotSelectedItems, "up");
            }

            return animationBuilder;
        }

        private void PlayHighlightAnimationForAllUnselectedItems(
            IAnimationBuilder builder, List<RoyalFlipBonusItemDto> notSelectedItems, string state)
        {
            var unselectedItemsAnimationBuilder = builder.Group.Parallel();
            // The ids are mapped lazily and consumed once by the loop; an empty list yields an
            // empty parallel group.
            var notSelectedItemsMovieClipNames =
                notSelectedItems.Select(item => { return $"item_{item.Id}"; });

            foreach (var movieClipName in notSelectedItemsMovieClipNames)
            {
                unselectedItemsAnimationBuilder.State.ChangeState(movieClipName, state, false);
            }

            builder.Group.End();
        }

        private AbstractIntervalAction CreateAfterClickAnimation(RoyalFlipBonusClickModel clickModel,
            IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // The game closes when the click model reports game over or the picked item has
            // FeatureId 6; otherwise this returns an empty series.
            if (clickModel.GameOver || clickModel.PickedItem.FeatureId == 6)
            {
                CloseTheGame(builder, clickModel);
                // Dispatched after CloseTheGame's steps, so it fires only after the player has
                // clicked "btn_backToGame".
                builder.Event.DispatchEvent("IsSoundOnBonusEndEnabled", _bonusGameSoundSwitcher.IsSoundsEnabled());
            }

            return builder.Build();
        }

        private void CloseTheGame(IAnimationBuilder builder, RoyalFlipBonusClickModel clickModel)
        {
            // The prize shown comes from the click model's win data, not from the bet times
            // multiplier computed elsewhere in this class.
            var totalWin = clickModel.WinData.WinAmount;

            builder.General.Delay(1000)
                .State.ChangeState("bonus_bg_sound", "default", false);

            // Ticket games also play the ticket intro and fire the level-up event before the end
            // popup appears.
            if (clickModel.IsTicketGame)
            {
                builder.State.ChangeState("first_visit_ticket", "intro", false)
                    .Event.DispatchEvent("ProgressMapLevelUp");
            }

            // The button and label choices read the click model's launch flag, while the popup
            // state below reads the stored field.
            var buttonName = clickModel.IsNonSlotLaunch ? "collect" : "continue";
            var labelName = clickModel.IsNonSlotLaunch ? "bet" : "average_bet";

            // The formula reads as average bet x total amount = win, each number passed through
            // the shared range formatter.
            builder.Text.ChangeText("formula_txt",
                    $"{RangeFormat.Format(clickModel.AverageBet)} x {RangeFormat.Format(clickModel.TotalAmount)} = {RangeFormat.Format(totalWin)}")
                .State.ChangeState("btn_continue_collect", buttonName, false)
                .Text.ChangeText("txt_totalWin", RangeFormat.Format(totalWin))
                .State.ChangeState("total_prize", labelName, false)
                .State.ChangeState("EndPopupBonusManiaId", _isNonSlotLaunch ? "up" : "default", false)
                .State.WaitState("end_popup", "show")
                .Button.WaitForClick("btn_backToGame")
                .Event.DispatchEvent("BonusGameFinishedWithPrize", clickModel.WinData)
                .State.ChangeState("end_popup", "default", false);
        }

        private static void AddVibrationAction(IAnimationBuilder builder, VibrateType type)
        {
            // The enum is cast to int for the vibration payload, which is published as a request
            // event with a UnitSerializable response type.
            builder.Event.PublishRequestEvent<UnitSerializable>("Vibrate", new VibrateData { VibrateType = (int)type }, "Vibration");
        }
    }
}
