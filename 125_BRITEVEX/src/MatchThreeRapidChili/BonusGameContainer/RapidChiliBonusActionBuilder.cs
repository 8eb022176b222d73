/*
 * Builds the animation sequences for one bonus pick game: the start and restore intros, the
 * reaction to each pick, and the finish sequence that ends with a prize popup. Each public method
 * creates a series or parallel AnimationBuilder, queues sound, state, event and text steps, and
 * returns the built action. BuildClickResponseAnimation only appends FinishAnimation once the
 * click result is Finished. FinishAnimation then chains the dim, win and popup helpers. Item nodes
 * are addressed as "item_{ItemId}", and their state names embed the item's JackpotTypeIndex.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.MatchThreeRapidChili.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MatchThreeRapidChili.BonusGameContainer
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class RapidChiliBonusActionBuilder :
        IMinigameActionBuilder<RapidChiliStartModel, RapidChiliClickModel>
    {
        /// <summary>
        /// Formats the win amount shown in the end popup text node.
        /// </summary>
        private readonly IValueFormatter _simpleDigitRangeFormatter;
        /// <summary>
        /// Maps a JackpotTypeIndex to a string array of popup node name, button name and text node
        /// name, read in that order by ShowBonusEndPopup.
        /// </summary>
        private Dictionary<int, string[]> _mapRewardIndexToEndPopupData;

        /// <summary>
        /// personalJackpotPanelInfo is optional and is not stored by this constructor.
        /// </summary>
        public RapidChiliBonusActionBuilder(IValueFormatter simpleDigitRangeFormatter,
            Dictionary<int, string[]> mapRewardIndexToEndPopupData,
            IAdditionalPersonalJackpotPanelInfo personalJackpotPanelInfo = null)
        {
            _simpleDigitRangeFormatter = simpleDigitRangeFormatter;
            // A null map falls back to the RapidChiliConstants table, so the field is never null
            // after construction.
            _mapRewardIndexToEndPopupData = mapRewardIndexToEndPopupData ?? RapidChiliConstants.MapRewardIndexToEndPopupData;
        }

        /// <summary>
        /// Returns a zero-length empty action, so nothing is animated before the server answers a
        /// click.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer)
        {
            return new EmptyIntervalAction(0f);
        }

        /// <summary>
        /// Runs in series: click sound, wait for the picked item to reach its pick state, then
        /// switch it to the static pick state so it stays revealed.
        /// </summary>
        public virtual AbstractIntervalAction BuildClickResponseAnimation(RapidChiliClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // For example, JackpotTypeIndex 2 and ItemId 7 give "pick_rc_2", "pick_static_rc_2"
            // and "item_7".
            var bonusItemState = $"pick_rc_{dto.SelectedItem.JackpotTypeIndex}";
            var staticBonusItemState = $"pick_static_rc_{dto.SelectedItem.JackpotTypeIndex}";
            var item = $"item_{dto.SelectedItem.ItemId}";

            animationBuilder.Sound.PlaySound("click_sound");
            animationBuilder.State.WaitState(item, bonusItemState);
            animationBuilder.State.ChangeState(item, staticBonusItemState);

            // The finish sequence is appended only on the last click, after the pick reveal has
            // played.
            if (dto.State == MiniGameClickState.Finished)
            {
                animationBuilder.General.Custom(FinishAnimation(dto, actionFactoryContainer));
            }
            return animationBuilder.Build();
        }

        /// <summary>
        /// Rebuilds the screen for a game already in progress, so every step runs in parallel
        /// without waiting on intro states.
        /// </summary>
        public virtual AbstractIntervalAction BuildRestoreAnimation(RapidChiliStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            // Sets InfoData on the dto's own Info object before dispatching it, so listeners
            // receive "Restore" as its mode.
            dto.Info.InfoData = "Restore";
            animationBuilder.Event.DispatchEvent("BonusGameInfo", dto.Info);
            animationBuilder.State.ChangeState("bonus_bg_sound", "play");
            animationBuilder.State.ChangeState("game", "game_play");

            // Puts each picked item straight into its static pick state, skipping the reveal
            // animation.
            for (var i = 0; i < dto.PickedItems.Count; i++)
            {
                var itemIndex = i;
                var staticBonusItemState = $"pick_static_rc_{dto.PickedItems[itemIndex].JackpotTypeIndex}";
                var item = $"item_{dto.PickedItems[itemIndex].ItemId}";

                animationBuilder.State.ChangeState(item, staticBonusItemState);
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Unlike restore, this runs in series and waits for "game" to reach "init" before starting
        /// the background sound and the play state.
        /// </summary>
        public virtual AbstractIntervalAction BuildStartAnimation(RapidChiliStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            dto.Info.InfoData = "Start";
            animationBuilder.Event.DispatchEvent("BonusGameInfo", dto.Info);
            animationBuilder.Sound.PlaySound("intro_sound");
            animationBuilder.State.WaitState("game", "init");
            animationBuilder.State.ChangeState("bonus_bg_sound", "play");
            animationBuilder.State.ChangeState("game", "game_play");
            return animationBuilder.Build();
        }

        /// <summary>
        /// The dim, dimmed-pick and win animations run together in one parallel group. After that
        /// comes a delay, a reset of the background sound, and the end-popup info event. The popup
        /// sequence runs last.
        /// </summary>
        protected virtual AbstractIntervalAction FinishAnimation(RapidChiliClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            var finishedBonusData = new BonusGameInfoData(dto.WinData.BonusGameInfo,
                "ShowEndPopup");


            // ParallelType.DependOnVisible is passed to the group, whose handling is defined by
            // the builder library.
            animationBuilder.Group.Parallel(ParallelType.DependOnVisible);
            animationBuilder.General.Custom(DimmedAnimation(dto, actionFactoryContainer));
            animationBuilder.General.Custom(DimmedPickedAnimation(dto, actionFactoryContainer));
            animationBuilder.General.Custom(WinAnimation(dto, actionFactoryContainer));
            animationBuilder.Group.End();
            animationBuilder.General.Delay(2000);
            // Returning the background sound to "default" before the popup ends the bonus music.
            animationBuilder.State.ChangeState("bonus_bg_sound", "default");
            // Dispatches "ShowEndPopup" as a BonusGameInfoData built from the win's BonusGameInfo.
            animationBuilder.Event.DispatchEvent("BonusGameInfo", finishedBonusData);
            animationBuilder.General.Custom(ShowBonusEndPopup(dto, actionFactoryContainer));
            return animationBuilder.Build();
        }

        /// <summary>
        /// Waits, in parallel, for every item in DimmedItems to reach its "dimm_rc_{index}" state.
        /// </summary>
        private AbstractIntervalAction DimmedAnimation(RapidChiliClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            animationBuilder.General.Custom(GetItemSetAnimation(dto.DimmedItems, "dimm_rc_{0}",
                actionFactoryContainer));
            return animationBuilder.Build();
        }

        /// <summary>
        /// Same as DimmedAnimation, but for DimmedPickItems with the "dimm_pick_rc_{index}" states.
        /// </summary>
        private AbstractIntervalAction DimmedPickedAnimation(RapidChiliClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            animationBuilder.General.Custom(GetItemSetAnimation(dto.DimmedPickItems,
                "dimm_pick_rc_{0}",
                actionFactoryContainer));
            return animationBuilder.Build();
        }

        private AbstractIntervalAction WinAnimation(RapidChiliClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            // The info mode is "rc" plus the selected JackpotTypeIndex, for example "rc2" for
            // index 2.
            var finishedBonusData = new BonusGameInfoData(dto.WinData.BonusGameInfo,
                "rc" + dto.SelectedItem.JackpotTypeIndex);

            animationBuilder.Sound.PlaySound("win_sound");
            animationBuilder.Event.DispatchEvent("BonusGameInfo", finishedBonusData);
            animationBuilder.General.Custom(GetItemSetAnimation(dto.WinItems, "win_rc_{0}",
                actionFactoryContainer));

            return animationBuilder.Build();
        }

        /// <summary>
        /// The pattern's {0} is replaced with each item's JackpotTypeIndex, and the builder waits
        /// for all items in parallel. An empty list gives a parallel action with no steps.
        /// </summary>
        private AbstractIntervalAction GetItemSetAnimation(IReadOnlyList<RapidChiliJackpotItem> items, string pattern,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);

            for (var i = 0; i < items.Count; i++)
            {
                var itemIndex = i;
                var bonusItemState = string.Format(pattern, items[itemIndex].JackpotTypeIndex);
                var item = $"item_{items[itemIndex].ItemId}";
                animationBuilder.State.WaitState(item, bonusItemState);
            }

            return animationBuilder.Build();
        }

        private AbstractIntervalAction ShowBonusEndPopup(RapidChiliClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // The selected JackpotTypeIndex must be a key in the map, or the Dictionary indexer
            // throws KeyNotFoundException. The array needs at least three entries.
            var windData = _mapRewardIndexToEndPopupData[dto.SelectedItem.JackpotTypeIndex];
            var popupName = windData[0];
            var buttonName = windData[1];
            var popupTextNode = windData[2];
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // The text is set before the popup is shown, so the win amount is already in place
            // when the popup appears.
            animationBuilder.Text.ChangeText(popupTextNode,
                _simpleDigitRangeFormatter.Format(dto.WinData.WinAmount));
            animationBuilder.State.WaitState(popupName, "show");
            // The sequence blocks here until the player clicks the popup button. Only then is the
            // prize event dispatched and the popup returned to "default".
            animationBuilder.Button.WaitForClick(buttonName);
            animationBuilder.Event.DispatchEvent("BonusGameFinishedWithPrize",
                dto.WinData);
            animationBuilder.State.WaitState(popupName, "default");
            return animationBuilder.Build();
        }
    }
}
