/*
 * Builds the animation actions for a pick-bonus game in which items are picked one at a time. The
 * intro action puts each item picked before it was built into its win state and makes it
 * untouchable, then plays a randomly chosen voice-over. Each click action opens the chosen item,
 * and it adds an ending only when the pick is the last one and a jackpot win. That ending dims or
 * highlights the items, shows a popup, and dispatches the prize. The intro and every click add
 * item data to _alreadySelectedItems, and the ending reads that list to decide how each item
 * looks.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;
using Monosyne.Actions;
using Monosyne.Actions.Instant;
using Monosyne.Actions.Interval;
using Monosyne.Engine;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.Jackpot;
using BRITEVEX.JackpotPickBonus.BonusGameContainer.Models;
using BRITEVEX.JackpotPickBonus.Contracts;
using BRITEVEX.TextValueFormatter;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.ChasingFireflies
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class ChasingFirefliesJackpotPickBonusGameActionBuilder : JackpotPickBonusGameActionBuilder
    {
        /// <summary>
        /// Gets the intro's selected items and every click's full item list, so one ItemId can
        /// appear several times. BuildDimmedItemsAnimation keeps only the last entry for each
        /// ItemId.
        /// </summary>
        private readonly List<JackpotPickBonusItemData> _alreadySelectedItems;

        public ChasingFirefliesJackpotPickBonusGameActionBuilder(int particleFlyTime) : base(particleFlyTime)
        {
            _alreadySelectedItems = new List<JackpotPickBonusItemData>();
        }

        protected override AbstractIntervalAction BuildIntroAnimation(IActionFactoryContainer actionFactoryContainer,
            JackpotPickBonusGameStartModel dto)
        {
            // Items picked before the intro are recorded here so the ending still shows them.
            _alreadySelectedItems.AddRange(dto.SelectedItems);

            var fullAnim = AnimationBuilder.CreateSeries(actionFactoryContainer);

            fullAnim.State.ChangeState("game", "intro", false);

            var itemsAnimBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);

            itemsAnimBuilder.Event.DispatchEvent("PersonalJackpots.AddAdditionalPanelInfo",
                ChasingFirefliesBonusGameConstants.JackpotPanelInfo);

            foreach (var itemData in dto.SelectedItems)
            {
                // Only items already picked get a win state and lose touch input; the code leaves
                // unpicked items as they are.
                if (itemData.IsSelected)
                {
                    var itemName = $"item_{itemData.ItemId}";
                    // An item can carry several win types, so the priority rule picks one type,
                    // and the map turns that type into the state to wait for.
                    var itemState = JackpotPickBonusGameConstants.WinTypeToWinStateMap[
                        JackpotPickBonusUtils.ResolveItemWinTypeByPriority(itemData.ItemCombinationInfo.WinInfo.Keys)];
                    itemsAnimBuilder.State.WaitState(itemName, itemState);
                    itemsAnimBuilder.Button.SetTouchable(itemName, false);
                }
            }

            // The voice-over runs in the same parallel group as the item state waits.
            itemsAnimBuilder.General.Custom(PlayVoiceOvers(actionFactoryContainer));
            fullAnim.General.Custom(itemsAnimBuilder.Build());

            return fullAnim.Build();
        }

        public override AbstractIntervalAction BuildClickResponseAnimation(JackpotPickBonusGameClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            _alreadySelectedItems.AddRange(dto.AllItems);

            // First throws when no item matches UserChoice, so the click model must contain the
            // chosen item.
            var userChoiceItem = dto.AllItems.First(x => x.ItemId == UserChoice);

            var action = AnimationBuilder.CreateSeries(actionFactoryContainer);

            action.General.Custom(OpenItem(userChoiceItem, actionFactoryContainer));
            // BuildFinalDialogue returns a zero-length action unless this is the last pick and a
            // jackpot win, so in most cases the series ends after the item opens.
            action.General.Custom(BuildFinalDialogue(action, dto, actionFactoryContainer, userChoiceItem));

            return action.Build();
        }

        protected override AbstractIntervalAction OpenItem(JackpotPickBonusItemData item,
            IActionFactoryContainer actionFactoryContainer)
        {
            var itemName = $"item_{item.ItemId}";
            var winType = JackpotPickBonusUtils.ResolveItemWinTypeByPriority(item.ItemCombinationInfo.WinInfo.Keys);
            var valueState = JackpotPickBonusGameConstants.WinTypeToWinStateMap[winType] ?? string.Empty;
            var anticipationStatic =
                JackpotPickBonusGameConstants.WinTypeToWinStateMap[winType] + "_static";
            // The anticipation element comes from a separate map, and it is set to "default"
            // before "show" so the show state is entered again.
            var anticipationName = ChasingFirefliesBonusGameConstants.WinTypeToWinAnticipationMap[winType];

            var builder = AnimationBuilder.CreateParallel(actionFactoryContainer);

            // Touch-off, the sound and the anticipation states start together. Alongside them, a
            // nested series shows the value state, waits 1500 ms, and then switches to the
            // "_static" state.
            builder.Button.SetTouchable(itemName, false)
                .Sound.PlaySound("selelect_mask_sound", false)
                .State.ChangeState(anticipationName, "default", false)
                .State.ChangeState(anticipationName, "show", false)
                .Group.Series()
                .State.ChangeState(itemName, valueState, false)
                .General.Delay(1500)
                .State.ChangeState(itemName, anticipationStatic, false).Group.End();

            return builder.Build();
        }

        protected virtual AbstractIntervalAction ShowFinalDialogue(JackpotPickBonusGameClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var userChoiceItem = dto.AllItems.First(x => x.ItemId == UserChoice);

            // The win amount comes from the first value in WinInfo and the popup type from the
            // first key, not from the priority-resolved type.
            var bonusGameWinData =
                new BonusGameWinDataDto(dto.WinData.BonusGameInfo, userChoiceItem.ItemCombinationInfo.WinInfo.Values.First());

            var action = AnimationBuilder.CreateSeries(actionFactoryContainer);

            var popupData = new Dictionary<string, object>
            {
                {
                    "type",
                    userChoiceItem.ItemCombinationInfo.WinInfo.Keys.First()
                },
                {
                    "text_0",
                    TextValueFormatter.FloorDigitFormatter.Format(bonusGameWinData.WinAmount)
                }
            };

            // The steps run in order: vibrate, shimmer, sound, then dim the items. Next comes a
            // ChildDone parallel group that holds a wait for "sound_random" to be in a "timer_"
            // state and a 1500 ms delay. After that the code resets "sound_random", removes the
            // panel info, waits on the popup, and dispatches the prize.
            action.Event.PublishRequestEvent<UnitSerializable>("Vibrate", new VibrateData {VibrateType = VibrationType.ShortVibrate},
                    "Vibration")
                .State.ChangeState("info_txtshimmer", "default", false)
                .Sound.PlaySound("sound_matched3", false)
                .General.Custom(BuildDimmedItemsAnimation(actionFactoryContainer, dto.AllItems))
                .Group.Parallel(ParallelType.ChildDone).State
                .WaitActiveState("sound_random", "timer_", true)
                .General.Delay(1500)
                .Group.End().State.ChangeState("sound_random", "default", false)
                .Event.DispatchEvent("PersonalJackpots.RemoveAdditionalPanelInfo",
                    new[] { "DisposeChasingFirefliesJackpotPanel" })
                .Event.DispatchAndWaitEvent("ShowPopupExternalRequest", popupData, false)
                .Event.DispatchEvent("BonusGameFinishedWithPrize", bonusGameWinData);

            return action.Build();
        }

        protected override AbstractIntervalAction BuildDimmedItemsAnimation(IActionFactoryContainer actionFactoryContainer,
            IReadOnlyList<JackpotPickBonusItemData> dtoAllItems)
        {
            // The chosen item's win type decides which picked items count as matched.
            var winType = JackpotPickBonusUtils.ResolveItemWinTypeByPriority(dtoAllItems.First(x => x.ItemId == UserChoice)
                .ItemCombinationInfo.WinInfo.Keys);

            var animation = AnimationBuilder.CreateParallel(actionFactoryContainer);

            // GroupBy keeps ItemIds in order of first appearance, and Last takes the newest
            // record. For example, if item 3 was recorded unselected at the intro and selected by
            // a later click, the selected record is the one used.
            foreach (var itemData in _alreadySelectedItems.GroupBy(x => x.ItemId).Select(g => g.Last()))
            {
                var itemName = $"item_{itemData.ItemId}";
                var itemWinType =
                    JackpotPickBonusUtils.ResolveItemWinTypeByPriority(itemData.ItemCombinationInfo.WinInfo.Keys);

                string dimmedStateName;

                if (itemData.IsSelected)
                {
                    // A picked item whose win type equals the chosen one gets its win state plus
                    // "_matched"; any other picked item gets its win state plus "_static".
                    dimmedStateName = itemWinType == winType
                        ? JackpotPickBonusGameConstants.WinTypeToWinStateMap[itemWinType] + "_matched"
                        : JackpotPickBonusGameConstants.WinTypeToWinStateMap[itemWinType] + "_static";
                }
                else
                {
                    // Items never picked use the separate dimmed-state map.
                    dimmedStateName = JackpotPickBonusGameConstants.WinTypeToDimmedStateMap[itemWinType];
                }

                animation.State.WaitState(itemName, dimmedStateName);
            }

            return animation.Build();
        }

        protected override AbstractIntervalAction BuildJackpotWinPopup(IActionFactoryContainer actionFactoryContainer,
            JackpotPickBonusItemData item, bool isWinJackpot)
        {
            // This variant shows no jackpot popup; a zero-length action lets callers add the
            // result to a series as usual.
            return new EmptyIntervalAction(0);
        }

        protected override AbstractIntervalAction BuildFinalDialogue(IAnimationBuilder builder,
            JackpotPickBonusGameClickModel dto,
            IActionFactoryContainer actionFactoryContainer, JackpotPickBonusItemData item)
        {
            if (dto.IsLastPick && IsJackpotWin(item))
            {
                return ShowFinalDialogue(dto, actionFactoryContainer);
            }

            return new EmptyIntervalAction(0);
        }

        private static AbstractIntervalAction PlayVoiceOvers(IActionFactoryContainer actionFactoryContainer)
        {
            var random = new System.Random();
            // Next(5) returns 0 to 4, so the state is one of "timer_0" to "timer_4". These all
            // match the "timer_" prefix that ShowFinalDialogue waits on.
            var soundName = $"timer_{random.Next(5)}";

            var action = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // The voice-over state changes only after a 1000 ms delay.
            action.General.Delay(1000).State.ChangeState("sound_random",
                soundName, false);
            return action.Build();
        }
    }
}
