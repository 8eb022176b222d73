/*
 * Turns bonus server responses into GrandSumo start and click models. BuildStartDto reads the
 * chips value of each preview combination into the start list. BuildClickDto takes the first
 * selected item's id and, from the first complete combination, builds a free-spins reward carrying
 * the stored BonusGameData, the reward info fields and that combination's chips. Combination info
 * and reward info are parsed from their JSON text with Newtonsoft's anonymous-type
 * deserialization.
 */
namespace BRITEVEX.ChooseFsModeBonus.GrandSumo.Builders
{
    #region

    using System.Collections.Generic;
    using System.Linq;
    using global::BonusGame.Api.Model.Dto.V1;
    using Newtonsoft.Json;
    using BRITEVEX.BonusGame.Common;
    using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;
    using BonusGameData = global::BonusGame.Api.Model.Dto.BonusGameData;

    #endregion

    public class GrandSumoBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>
    {
        private readonly BonusGameData _bonusGameData;

        #region

        public GrandSumoBonusDataBuilder(BonusGameData bonusGameData) => _bonusGameData = bonusGameData;

        public ChooseFsModeBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            List<int> data = new List<int>();

            // Walks from the last combination down to index 1, so combination 0 is never read and
            // the list comes out reversed. With 4 combinations it holds the chips of combinations
            // 3, 2 and 1; with 0 or 1 combinations it stays empty.
            for (int index = response.combinations.Length - 1; index > 0; index--)
            {
                var combinationInfo = JsonConvert.DeserializeAnonymousType(
                    response.combinations[index].info.ToString(),
                    new {chips = -1}
                );

                data.Add(combinationInfo.chips);
            }

            return new ChooseFsModeBonusStartModel(MiniGameStartState.WaitingForClick, data);
        }

        public ChooseFsModeBonusClickModel BuildClickDto(BonusGameApiPlayDto response, ChooseFsModeBonusStartModel startDto)
        {
            // First throws if selectedItems is empty.
            int selectedItemId = response.selectedItems.First().itemId;
            BonusFreeSpinsRewardDataDto bonusFreeSpinsRewardDataDto = null;

            foreach (CombinationDto combination in response.combinations)
            {
                // Only the first complete combination counts, because of the break below. If none
                // is complete, the reward stays null and the click model is built with null.
                if (combination.complete)
                {
                    // amount and fsMode are nullable in the template so that a missing or null
                    // value can fall back to -1 through the ?? operators below.
                    var rewardInfo = JsonConvert.DeserializeAnonymousType(
                        combination.rewards[0].info.ToString(),
                        new {amount = (int?)-1, initWinAmount = 0.0, betValue = 0.0, fsMode = (int?)-1, totalBetValue = 0.0}
                    );

                    var combinationInfo = JsonConvert.DeserializeAnonymousType(
                        combination.info.ToString(),
                        new {chips = -1}
                    );

                    // chips is widened from int to double to fill the one-element list.
                    bonusFreeSpinsRewardDataDto = new BonusFreeSpinsRewardDataDto(
                        _bonusGameData,
                        rewardInfo.amount ?? -1,
                        rewardInfo.fsMode ?? -1,
                        null,
                        rewardInfo.initWinAmount,
                        rewardInfo.betValue,
                        BonusFreeSpinsRewardDataTypes.AddFreeSpins,
                        0,
                        new List<double>
                        {
                            combinationInfo.chips
                        },
                        rewardInfo.totalBetValue,
                        1
                    );

                    break;
                }
            }

            // The last argument is the number of combinations in the play response.
            return new ChooseFsModeBonusClickModel(MiniGameClickState.PlayAnimation,
                bonusFreeSpinsRewardDataDto, selectedItemId, response.combinations.Length);
        }
        #endregion
    }
}
