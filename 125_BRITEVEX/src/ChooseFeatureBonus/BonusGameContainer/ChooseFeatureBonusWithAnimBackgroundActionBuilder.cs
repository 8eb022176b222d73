/*
 * Builds the animation series for the choose-feature minigame. The start series writes each
 * preview game's first win amount into its txt_game_{i} text and starts the background sound. It
 * then waits for the game node to reach "show" before setting it to "static", and plays the
 * voice-over and background animation. Restore and click steps are empty zero-length actions. The
 * click-response series silences the sound and voice-over, waits for the background's win{n} state
 * for the picked item and opens the case. Depending on the feature type, it then fills the texts,
 * waits for the item's free_spin or respin state and dispatches the reward DTO as an event.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.ChooseFeatureBonus.BonusGameContainer.Models;
using Monosyne.Actions.Interval;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ChooseFeatureBonus.BonusGameContainer
{
    public class ChooseFeatureBonusWithAnimBackgroundActionBuilder: 
        IMinigameActionBuilder<ChooseFeatureBonusStartModel, ChooseFeatureBonusClickModel>
    {
        /// <summary>
        /// Maps the free-spin mode to the text written into txt_wild_{n}; modes other than 0 to 3
        /// have no entry, and the lookup throws KeyNotFoundException.
        /// </summary>
        static readonly Dictionary<int, string> WildsCountByFsMode = new Dictionary<int, string>
        {
            {0, "10"},
            {1, "50"},
            {2, "100"},
            {3, "200"}
        };

        public AbstractIntervalAction BuildStartAnimation(ChooseFeatureBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);
            
            for (int i = 0; i < dto.PreviewGames.Count; i++)
            {
                var gameWonAmountValueAsText = GetGameWonAmountValueAsText(dto, i);
                // Games whose text comes out as "0" keep whatever their text node already shows.
                if (gameWonAmountValueAsText != "0")
                {
                    var id = $"txt_game_{i}";
                    animationBuilder.Text.ChangeText(id, gameWonAmountValueAsText);
                }
            }
            
            animationBuilder.State.ChangeState("bg_sound", "play");
            
            animationBuilder.State.WaitState("game", "show");
            animationBuilder.State.ChangeState("game", "static");
            
            animationBuilder.State.ChangeState("vo_make_a_choice", "play");
            animationBuilder.State.ChangeState("background", "anim");
            
            return animationBuilder.Build();
        }

        /// <summary>
        /// Returns "0" when the game has no rewards list or its first reward has no win amounts;
        /// otherwise it returns the first win amount formatted by
        /// ToShorthandStringWithFractional(3, 3).
        /// </summary>
        private static string GetGameWonAmountValueAsText(ChooseFeatureBonusStartModel dto, int gameIndex)
        {
            var rewards = dto.PreviewGames[gameIndex].Rewards;
            if (rewards == null)
            {
                return "0";
            }
            var combinationsWinAmounts = rewards.First().combinationsWinAmounts; 
            if(combinationsWinAmounts == null || combinationsWinAmounts.Count == 0)
            {
                return "0";
            }
            
            return combinationsWinAmounts.First().ToShorthandStringWithFractional(3, 3);
        }

        public AbstractIntervalAction BuildRestoreAnimation(ChooseFeatureBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return new EmptyIntervalAction(0f);
        }

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            return new EmptyIntervalAction(0f);
        }

        public AbstractIntervalAction BuildClickResponseAnimation(ChooseFeatureBonusClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);
            
            // Every element id is derived from SelectedItemIndex; for example, index 2 targets
            // item_2, txt_freeSpins_2, txt_wild_2 and the background state win2.
            var itemId = $"item_{dto.SelectedItemIndex}";
            var txtFreeSpinsId = $"txt_freeSpins_{dto.SelectedItemIndex}";
            var txtWildId = $"txt_wild_{dto.SelectedItemIndex}";
            var winStateName = $"win{dto.SelectedItemIndex}";
            
            animationBuilder.State.ChangeState("bg_sound", "default");
            animationBuilder.State.ChangeState("vo_make_a_choice", "default");
            
            animationBuilder.State.WaitState("background", winStateName);
            animationBuilder.State.ChangeState("background", "open_case");

            // These feature-type strings must match the ones set by ChooseFeatureBonusDataBuilder;
            // an empty type runs only the sound, voice-over and background steps.
            if (dto.FeatureType == "FREE_SPINS")
            {
                animationBuilder.Text.ChangeText(txtFreeSpinsId, dto.FreeSpinsRewardDataDto.FreeSpins.ToString());
                animationBuilder.Text.ChangeText(txtWildId, WildsCountByFsMode[dto.FreeSpinsRewardDataDto.FreeSpinMode]);
                animationBuilder.State.WaitState(itemId, "free_spin");
                animationBuilder.Event.DispatchEvent("BonusGameFreeSpinsGiven", dto.FreeSpinsRewardDataDto);
            }
            else if (dto.FeatureType == "RESPIN")
            {
                animationBuilder.State.WaitState(itemId, "respin"); 
                animationBuilder.Event.DispatchEvent("BonusGameRespinsGiven", dto.RespinRewardDto);
            }
            
           
            return animationBuilder.Build();
        }
    }
}
