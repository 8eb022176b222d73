/*
 * Builds the SilverLion bonus animations as action series. At start and at restore it plays
 * background sound and waits for the game intro state; a click plays nothing of its own. When the
 * server response arrives it reveals every item at once, highlights the selected one and writes
 * its amount into the title. It then waits for the start button and dispatches the free-spins
 * reward event. The response step relies on the click model produced by
 * SilverLionCGBonusDataBuilder, indexing its Features and CombinationsWinAmounts lists by item
 * position and by feature value.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
using BRITEVEX.ChooseFsModeBonus.SilverLionCG.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ChooseFsModeBonus.SilverLionCG.Builders
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class SilverLionBonusActionBuilder : IMinigameActionBuilder<ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>
    {
        /// <summary>
        /// Starts the background sound and then waits for the "game" object to reach the "intro"
        /// state. The dto is not read.
        /// </summary>
        protected AbstractIntervalAction ShowGamePreview(ChooseFsModeBonusStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            animationBuilder.Sound.PlaySound(SilverLionBonusConstants.SoundBgId, false);
            animationBuilder.State.WaitState(
                SilverLionBonusConstants.GameId, "intro");
            return animationBuilder.Build();
        }

        /// <summary>
        /// A fresh start and a restore show the same preview.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(ChooseFsModeBonusStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildRestoreAnimation(ChooseFsModeBonusStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        /// <summary>
        /// Returns a zero-length action, so nothing animates between the player's click and the
        /// server's response.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer)
        {
            return new EmptyIntervalAction(0);
        }

        public AbstractIntervalAction BuildClickResponseAnimation(ChooseFsModeBonusClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // The dto must actually be a SilverLionCGBonusClickModel; with any other type the cast
            // gives null and the first member access below throws.
            var clickDto = dto as SilverLionCGBonusClickModel;
           
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            
            // Everything up to Group.End runs in parallel, so all items change state and text
            // together rather than one after another.
            animationBuilder.Group.Parallel();
            
            // ItemsCount equals the number of combinations, and Features must have at least that
            // many entries, since it is indexed by item position.
            for (var i = 0; i < clickDto.ItemsCount; ++i)
            {
                var itemName = $"{SilverLionBonusConstants.ItemPattern}{i}";
                var freespinsTextName = $"{itemName}/{SilverLionBonusConstants.FreespinsText}";

                var feature = clickDto.Features[i];
                
                // Example: with SelectedItemIndex 2, Features[2] = 1 and amounts [5, 10, 15],
                // item_2 goes to state "win_1" with text "10". The title switches to "txt_1", its
                // count text becomes "10" and its icon goes to "win_1".
                if (i == clickDto.SelectedItemIndex)
                {
                    animationBuilder.State.ChangeState(itemName, $"{SilverLionBonusConstants.WinPattern}{feature}");
                    // The feature value, not the item position, indexes the amount list, so every
                    // feature must lie in 0 to count − 1.
                    var winAmount = clickDto.CombinationsWinAmounts[feature].ToString();
                    animationBuilder.Text.ChangeText(freespinsTextName, winAmount);
                    animationBuilder.State.ChangeState(SilverLionBonusConstants.Title, SilverLionBonusConstants.TitleForWin);
                    animationBuilder.Text.ChangeText(SilverLionBonusConstants.FsCountInTitle, winAmount);
                    animationBuilder.State.ChangeState(SilverLionBonusConstants.IconInTitle, $"{SilverLionBonusConstants.WinPattern}{feature}");
                }
                else
                {
                    // Unselected items still reveal their amount but in the dimmed variant of
                    // their feature state.
                    animationBuilder.State.ChangeState(itemName, $"{SilverLionBonusConstants.DimmedPattern}{feature}");
                    var winAmount = clickDto.CombinationsWinAmounts[feature].ToString();
                    animationBuilder.Text.ChangeText(freespinsTextName, winAmount);
                }

            }
            
            animationBuilder.Group.End();
            
            // The pause comes after the reveal and before the start button is enabled by setting
            // it to "up".
            animationBuilder.General.Delay(3000);
            animationBuilder.State.ChangeState(SilverLionBonusConstants.StartButton, SilverLionBonusConstants.StartButtonUp);
            animationBuilder.Button.WaitForClick(SilverLionBonusConstants.StartButton);
            // The reward event fires only after the player presses start. The reward dto is null
            // when no combination was complete.
            animationBuilder.Event.DispatchEvent("BonusGameFreeSpinsGiven", clickDto.FreeSpinsRewardDataDto);
            animationBuilder.Sound.StopSound(SilverLionBonusConstants.SoundBgId);

            return animationBuilder.Build();
        }
    }
}
