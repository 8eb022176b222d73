/*
 * Builds the animation sequences for the milestone pick bonus from the models that
 * CalaveraMilestoneBonusDataBuilder produces. A fresh start gets a series: counter setup, intro
 * sound, then the round's scene states. A game already in progress is rebuilt as a parallel set
 * that shows each earlier pick in its static look. A server click response becomes a series that
 * plays the item and its top slot, and on completion it dims the rest and dispatches the icon
 * replacement info. Both start paths share CreateInitCounterActions, and state group names are
 * built as "step_{round}_item_{id}" and "item_top_{n}", so they must stay inside the ranges mapped
 * in CalaveraMilestoneConstants.
 */
#region

using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.PickWildIconBonus.BonusGameContainer.Models;

#endregion

namespace BRITEVEX.PickWildIconBonus.BonusGameContainer
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class CalaveraMilestoneBonusActionBuilder : IMinigameActionBuilder<CalaveraMilestoneStartModel, CalaveraMilestoneClickModel>
    {
        /// <summary>
        /// As a series, each step starts only after the one before it ends. The counter setup runs
        /// first, and both the item group and the intro text selector switch to the round's step;
        /// for example, RoundId 1 gives "step_1".
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(CalaveraMilestoneStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            builder.General.Custom(CreateInitCounterActions(dto, actionFactoryContainer));
            builder.Sound.PlaySound(CalaveraMilestoneConstants.IntroSoundElement);
            builder.Text.ChangeText(CalaveraMilestoneConstants.WildCollectedElement, dto.WildCollectedCount.ToString());
            builder.State.ChangeState(CalaveraMilestoneConstants.ItemsElement, "step_" + dto.RoundId);
            builder.State.ChangeState(CalaveraMilestoneConstants.BgSoundElement, "play");
            builder.State.ChangeState(CalaveraMilestoneConstants.IntroTextSelectorElement, "step_" + dto.RoundId);
            builder.State.WaitState(CalaveraMilestoneConstants.BonusMainElement, "intro");
            return builder.Build();
        }


        /// <summary>
        /// Being parallel, every change here is applied together and no intro sound plays. The
        /// scene is set straight to the in-game state and each earlier pick is restored.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(CalaveraMilestoneStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            builder.General.Custom(CreateInitCounterActions(dto, actionFactoryContainer));
            builder.State.ChangeState(CalaveraMilestoneConstants.BgSoundElement, "play");
            builder.Text.ChangeText(CalaveraMilestoneConstants.WildCollectedElement, dto.WildCollectedCount.ToString());

            builder.State.ChangeState(CalaveraMilestoneConstants.ItemsElement, "step_" + dto.RoundId);
            builder.State.WaitState(CalaveraMilestoneConstants.BonusMainElement, "game");
            for (int index = 0; index < dto.PickedItems.Count; index++)
            {
                int i = index;
                // The top slot is chosen by the pick's position in PickedItems, and the item
                // itself by its round and id. For example, the second pick with RoundIndex 1,
                // ItemId 4 and Feature 3 sets item_top_1 to top_static_3 and step_1_item_4 to
                // static_3.
                var itemTopStateGroup = "item_top_" + i;
                var itemTopStateName = "top_static_" + dto.PickedItems[i].Feature;

                var itemStateGroup = string.Format("step_{0}_item_{1}", dto.PickedItems[i].RoundIndex, dto.PickedItems[i].ItemId);
                var itemStateName = string.Format("static_{0}", dto.PickedItems[i].Feature);

                builder.State.ChangeState(itemTopStateGroup, itemTopStateName);
                builder.State.ChangeState(itemStateGroup, itemStateName);
            }

            return builder.Build();
        }

        /// <summary>
        /// The tap itself plays nothing, because the visible reaction is built from the server
        /// result in BuildClickResponseAnimation.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            return new EmptyIntervalAction(0);
        }

        public AbstractIntervalAction BuildClickResponseAnimation(CalaveraMilestoneClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // ItemPlayedCount is the number of picks made before this one, so the first pick fills
            // item_top_0 and plays top_sound_0. The top state uses IconIndex; for example,
            // IconIndex 2 gives top_2, and on the item it gives win_2 followed by static_2.
            var itemTopGroup = "item_top_" + dto.ItemPlayedCount;
            var itemTopState = "top_" + dto.ChouseItem.IconIndex;
            var topSoundItem = "top_sound_" + dto.ItemPlayedCount;
            var itemGroup = string.Format("step_{0}_item_{1}", dto.ChouseItem.RoundIndex, dto.ChouseItem.ItemId);
            var itemStateWin = string.Format("win_{0}", dto.ChouseItem.IconIndex);
            var itemStateStatic = string.Format("static_{0}", dto.ChouseItem.IconIndex);

            builder.Sound.PlaySound(CalaveraMilestoneConstants.ClickSoundElement);
            builder.Text.ChangeText(CalaveraMilestoneConstants.PicksCounterElement, dto.PicksLeft.ToString());
            // The win state plays out before the item settles to static, and only then does the
            // top slot react.
            builder.State.WaitState(itemGroup, itemStateWin);
            builder.State.ChangeState(itemGroup, itemStateStatic);
            builder.Sound.PlaySound(topSoundItem);
            builder.State.WaitState(itemTopGroup, itemTopState);
            // Only the final pick gets the dimming of the unpicked items, the "BonusGameInfo"
            // event carrying the from/to replacement map, a 2000 delay and the background sound
            // reset to "default".
            if (dto.State == MiniGameClickState.Completed)
            {
                builder.General.Custom(GetDimmActions(actionFactoryContainer, dto.DimmedItems));
                builder.Event.DispatchEvent("BonusGameInfo", dto.ReplaceIconsInfo);
                builder.General.Delay(2000);
                builder.State.ChangeState(CalaveraMilestoneConstants.BgSoundElement, "default");
            }

            return builder.Build();
        }

        /// <summary>
        /// Only the last milestone round (RoundId equal to LastMilestoneGameIndex, 2) shows the
        /// picks counter in "play" with the picks-left text. Every other round sets the counter to
        /// "default".
        /// </summary>
        private AbstractIntervalAction CreateInitCounterActions(CalaveraMilestoneStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            if (dto.RoundId != CalaveraMilestoneConstants.LastMilestoneGameIndex)
            {
                builder.State.ChangeState(CalaveraMilestoneConstants.PicksCounterElement, "default");
            }
            else
            {
                builder.State.ChangeState(CalaveraMilestoneConstants.PicksCounterElement, "play");
                builder.Text.ChangeText(CalaveraMilestoneConstants.PicksCounterElement, dto.PicksLeft.ToString());
            }
            return builder.Build();
        }

        /// <summary>
        /// The dimmed sound and every dimmed item's dim state run together. Each group is named
        /// from the item's round and id, and each state from its Feature, e.g. dim_3. An empty list
        /// still plays the sound.
        /// </summary>
        private AbstractIntervalAction GetDimmActions(IActionFactoryContainer actionFactoryContainer, List<PlayItem> dimmed)
        {
            var builder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            builder.Sound.PlaySound(CalaveraMilestoneConstants.DimmedSoundElement);
            for (int i = 0; i < dimmed.Count; i++)
            {
                int index = i;
                var itemDimmStateGroup = string.Format("step_{0}_item_{1}", dimmed[index].RoundIndex, dimmed[index].ItemId);
                var itemDimmStateName = string.Format("dim_{0}", dimmed[index].Feature);
                builder.State.WaitState(itemDimmStateGroup, itemDimmStateName);
            }
            return builder.Build();
        }
    }
}
