/*
 * Builds the milestone bonus animations from the start and click models. The start animation is a
 * series: picks counter setup, intro sound, the wild count text, round states for the items and
 * intro text, background sound, then a wait on the main element's "intro" state. Restore is
 * parallel, skips the intro sound and text, waits on "game", and repaints every item already
 * picked in its top slot and grid cell. A click itself animates nothing; the response reveals the
 * picked item and its top slot and, when the game has finished, dims items and dispatches
 * "BonusGameInfo". Element names are built from item fields in the same patterns as the constants'
 * mapping keys.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.PickWildIconBonus.BonusGameContainer.Models;
using System.Collections.Generic;

namespace BRITEVEX.PickWildIconBonus.BonusGameContainer
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class WildRaceMilestoneBonusActionBuilder : IMinigameActionBuilder<CalaveraMilestoneStartModel,
        CalaveraMilestoneClickModel>
    {
        public AbstractIntervalAction BuildStartAnimation(CalaveraMilestoneStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // The counter setup is a nested animation added first, ahead of the intro sound.
            animationBuilder.General.Custom(CreateInitCounterActions(dto, actionFactoryContainer));
            animationBuilder.Sound.PlaySound(WildRaceMilestoneConstants.IntroSoundElement);
            animationBuilder.Text.ChangeText(WildRaceMilestoneConstants.WildCollectedElement, dto.WildCollectedCount.ToString());
            // Example: RoundId 1 puts both "items" and "text_selector" into "step_1".
            animationBuilder.State.ChangeState(WildRaceMilestoneConstants.ItemsElement, "step_" + dto.RoundId);
            animationBuilder.State.ChangeState(WildRaceMilestoneConstants.BgSoundElement, "play");
            animationBuilder.State.ChangeState(WildRaceMilestoneConstants.IntroTextSelectorElement, "step_" + dto.RoundId);
            animationBuilder.State.WaitState(WildRaceMilestoneConstants.BonusMainElement, "intro");
            
            return animationBuilder.Build();
        }

        public AbstractIntervalAction BuildRestoreAnimation(CalaveraMilestoneStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Built with CreateParallel, unlike the series used for the start and click-response
            // animations.
            var animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);

            animationBuilder.General.Custom(CreateInitCounterActions(dto, actionFactoryContainer));
            animationBuilder.State.ChangeState(WildRaceMilestoneConstants.BgSoundElement, "play");
            animationBuilder.Text.ChangeText(WildRaceMilestoneConstants.WildCollectedElement, dto.WildCollectedCount.ToString());
            animationBuilder.State.ChangeState(WildRaceMilestoneConstants.ItemsElement, "step_" + dto.RoundId);
            animationBuilder.State.WaitState(WildRaceMilestoneConstants.BonusMainElement, "game");
            
            // Item i always takes top slot "item_top_i", so list order decides the slot. Example:
            // a second item with RoundIndex 1, ItemId 4, Feature 2 sets "item_top_1" to
            // "top_static_2" and "step_1_item_4" to "static_2".
            for (var i = 0; i < dto.PickedItems.Count; i++)
            {
                var index = i;
                var topElementName = "item_top_" + index;
                var topElementColor = "top_static_" + dto.PickedItems[index].Feature;

                var elementName = string.Format("step_{0}_item_{1}", dto.PickedItems[index].RoundIndex,
                    dto.PickedItems[index].ItemId);
                var elementColor = string.Format("static_{0}", dto.PickedItems[index].Feature);

                animationBuilder.State.ChangeState(topElementName, topElementColor);
                animationBuilder.State.ChangeState(elementName, elementColor);
            }

            return animationBuilder.Build();
        }

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer)
        {
            // A zero-length empty action; the visible reaction comes from
            // BuildClickResponseAnimation.
            return new EmptyIntervalAction(0);
        }

        public AbstractIntervalAction BuildClickResponseAnimation(CalaveraMilestoneClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // Here colours come from IconIndex, not Feature as in restore. Example:
            // ItemPlayedCount 0 with RoundIndex 2, ItemId 5, IconIndex 3 waits "step_2_item_5" on
            // "win_3", sets it to "static_3", plays "top_sound_0" and waits "item_top_0" on
            // "top_3".
            var topElementName = "item_top_" + dto.ItemPlayedCount;
            var topElementColor = "top_" + dto.ChouseItem.IconIndex;
            var topSoundElementName = "top_sound_" + dto.ItemPlayedCount;
            
            var elementName = string.Format("step_{0}_item_{1}", dto.ChouseItem.RoundIndex,
                dto.ChouseItem.ItemId);
            var elementColor = string.Format("win_{0}", dto.ChouseItem.IconIndex);
            var elementFinalColor = string.Format("static_{0}", dto.ChouseItem.IconIndex);

            animationBuilder.Sound.PlaySound(WildRaceMilestoneConstants.ClickSoundElement);
            animationBuilder.Text.ChangeText(WildRaceMilestoneConstants.PicksCounterElement, dto.PicksLeft.ToString());
            animationBuilder.State.WaitState(elementName, elementColor);
            animationBuilder.State.ChangeState(elementName, elementFinalColor);
            animationBuilder.Sound.PlaySound(topSoundElementName);
            animationBuilder.State.WaitState(topElementName, topElementColor);

            // Only a finished game dims the remaining items, dispatches ReplaceIconsInfo, waits a
            // 2000 delay and returns the background sound to "default"; other click states end
            // after the top slot.
            if (dto.State == MiniGameClickState.BonusGameFinished)
            {
                animationBuilder.General.Custom(GetDimmActions(actionFactoryContainer, dto.DimmedItems));
                animationBuilder.Event.DispatchEvent("BonusGameInfo", dto.ReplaceIconsInfo);
                animationBuilder.General.Delay(2000);
                animationBuilder.State.ChangeState(WildRaceMilestoneConstants.BgSoundElement, "default");
            }

            return animationBuilder.Build();
        }
        
        private AbstractIntervalAction CreateInitCounterActions(CalaveraMilestoneStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // Round 2 is the only round that shows the picks counter with a number; every other
            // RoundId sets it to "default".
            if (dto.RoundId == 2)
            {
                animationBuilder.State.ChangeState(WildRaceMilestoneConstants.PicksCounterElement, "play");
                animationBuilder.Text.ChangeText(WildRaceMilestoneConstants.PicksCounterElement, dto.PicksLeft.ToString());
            }
            else
            {
                animationBuilder.State.ChangeState(WildRaceMilestoneConstants.PicksCounterElement, "default");
            }

            return animationBuilder.Build();
        }

        private AbstractIntervalAction GetDimmActions(IActionFactoryContainer actionFactoryContainer, List<PlayItem> dimmed)
        {
            // The dim sound is added together with one wait per dimmed item on "dim_{Feature}"; an
            // empty list leaves only the sound.
            var animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            animationBuilder.Sound.PlaySound(WildRaceMilestoneConstants.DimmedSoundElement);
            for (var i = 0; i < dimmed.Count; i++)
            {
                var index = i;
                var elementName = string.Format("step_{0}_item_{1}", dimmed[index].RoundIndex,
                    dimmed[index].ItemId);

                var elementColor = string.Format("dim_{0}", dimmed[index].Feature);

                animationBuilder.State.WaitState(elementName, elementColor);
            }
            return animationBuilder.Build();
        }
    }
}
