/*
 * Turns bonus API responses into the SilverLion start and click models. The start model gets one
 * amount per combination, read from the JSON info of each combination's first reward. The click
 * model is built from two passes over the play response: selected items give the chosen item id
 * and each item's feature, and combinations give the amounts and the free-spins reward of the
 * complete one. The bonus game data given to the constructor is carried into that reward.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
using BRITEVEX.ChooseFsModeBonus.SilverLionCG.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ChooseFsModeBonus.SilverLionCG.Builders
{
    public class SilverLionCGBonusDataBuilder :
        IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>
    {
        /// <summary>
        /// Passed unchanged into every free-spins reward this builder creates.
        /// </summary>
        private readonly BonusGameData _bonusGameData;

        public SilverLionCGBonusDataBuilder(BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
        }

        /// <summary>
        /// Example: rewards whose info reads amount 5, 10 and 15 give the list [5, 10, 15]. Info
        /// without an amount field yields -1 from the anonymous-type default.
        /// </summary>
        public ChooseFsModeBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var winAmounts = new List<int>();
            for (var i = 0; i < response.combinations.Length; i++)
            {
                // First() throws if a combination has no rewards.
                var firstRewardDto = response.combinations[i].rewards.First();
                var rewardInfo = JsonConvert.DeserializeAnonymousType(firstRewardDto.info.ToString(),
                    new { amount = -1 });
                winAmounts.Add(rewardInfo.amount);
            }

            return new ChooseFsModeBonusStartModel(MiniGameStartState.Start,
                winAmounts);
        }

        /// <summary>
        /// Returns the click model with state Restore in every case, whatever the response
        /// contains.
        /// </summary>
        public ChooseFsModeBonusClickModel BuildClickDto(BonusGameApiPlayDto response,
            ChooseFsModeBonusStartModel startDto)
        {
            // Stays -1 when no item is flagged selected, and then no item gets the win state in
            // the action builder.
            var selectedItemIndex = -1;
            var features = new List<int>();
            BonusFreeSpinsRewardDataDto freeSpinsRewardDataDto = null;
            var combinationsWinAmounts = new List<double>();
            
            // The selected item comes from itemId, while features are appended in response order.
            // The action builder compares item positions with the selected index and reads
            // Features by position, so items are assumed to arrive ordered by id.
            foreach (var itemDto in response.selectedItems)
            {
                var rewardInfo = JsonConvert.DeserializeAnonymousType(itemDto.info.ToString(),
                    new { feature = -1, selected = false});

                if (rewardInfo.selected)
                    selectedItemIndex = itemDto.itemId;
                
                features.Add(rewardInfo.feature);
            }

            foreach (var combination in response.combinations)
            {
                // Reads only the first reward of each combination. A missing routeId or amount
                // becomes -1.
                var rewardInfo = JsonConvert.DeserializeAnonymousType(combination.rewards[0].info.ToString(),
                    new { routeId = -1, amount = -1 });
                // Amounts are kept in combination order as doubles, so a combination's position is
                // the index the action builder reaches through a feature value.
                combinationsWinAmounts.Add(rewardInfo.amount);
                // If several combinations are complete, the last one's reward is kept. If none is
                // complete, the reward stays null.
                if (combination.complete)
                {
                    freeSpinsRewardDataDto = new BonusFreeSpinsRewardDataDto(_bonusGameData, rewardInfo.amount,
                        rewardInfo.routeId, null, 0,
                        0, BonusFreeSpinsRewardDataTypes.AddFreeSpins);
                }
            }

            // The item count passed on is the number of combinations, not the number of selected
            // items.
            return new SilverLionCGBonusClickModel(MiniGameClickState.Restore, freeSpinsRewardDataDto, selectedItemIndex,
                response.combinations.Length, combinationsWinAmounts, features);
        }
    }
}
