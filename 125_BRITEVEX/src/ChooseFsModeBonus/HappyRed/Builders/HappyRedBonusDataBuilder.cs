/*
 * Turns bonus server responses into HappyRed start and click models, using multipliers supplied at
 * construction. BuildStartDto pairs those multipliers with the combinationsWinAmounts read from
 * the first reward of the first preview combination. BuildClickDto looks up the multiplier at the
 * selected item's id. From the first complete combination it builds a free-spins reward whose win
 * amounts are that combination's amounts times the multiplier. Start and reward info are parsed
 * from JSON text with Newtonsoft's anonymous-type deserialization.
 */
namespace BRITEVEX.ChooseFsModeBonus.HappyRed.Builders
{
    #region

    using System.Collections.Generic;
    using System.Linq;
    using global::BonusGame.Api.Model.Dto;
    using global::BonusGame.Api.Model.Dto.V1;
    using Newtonsoft.Json;
    using BRITEVEX.BonusGame.Common;
    using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
    using BRITEVEX.ChooseFsModeBonus.HappyRed.Models;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;

    #endregion

    public class HappyRedBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>
    {
        private readonly BonusGameData _bonusGameData;

        /// <summary>
        /// Indexed by the selected item id in BuildClickDto, so it needs an entry for every item
        /// the player can pick.
        /// </summary>
        private readonly IReadOnlyList<double> _multipliers;

        #region

        public HappyRedBonusDataBuilder(BonusGameData bonusGameData, IReadOnlyList<double> multipliers)
        {
            _bonusGameData = bonusGameData;
            _multipliers = multipliers;
        }

        public ChooseFsModeBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // Indexing combinations[0] and calling First on its rewards both throw when the
            // collection is empty.
            var selectedItems = JsonConvert.DeserializeAnonymousType(
                response.combinations[0].rewards.First().info.ToString(),
                new { combinationsWinAmounts = new double[0] }
            );

            return new HappyRedBonusStartModel(
                MiniGameStartState.WaitingForClick,
                _multipliers,
                selectedItems.combinationsWinAmounts
            );
        }

        public ChooseFsModeBonusClickModel BuildClickDto(BonusGameApiPlayDto response, ChooseFsModeBonusStartModel startDto)
        {
            // Throws InvalidCastException unless the start model is a HappyRedBonusStartModel.
            var startInfo = (HappyRedBonusStartModel)startDto;

            int selectedItemId = response.selectedItems.First().itemId;
            // The item id is used directly as a multiplier index, so id 2 picks Multipliers[2].
            double multiplier = startInfo.Multipliers[selectedItemId];
            BonusFreeSpinsRewardDataDto bonusFreeSpinsRewardDataDto = null;

            foreach (CombinationDto combination in response.combinations)
            {
                if (combination.complete)
                {
                    // freeSpinAmount is read as a double and truncated to int below, so 7.9
                    // becomes 7. freeSpinMode is nullable so that a missing value falls back to
                    // -1.
                    var rewardInfo = JsonConvert.DeserializeAnonymousType(
                        combination.rewards[0].info.ToString(),
                        new { freeSpinAmount = 0.0, initWinAmount = 0.0, freeSpinMode = (int?)-1, betValue = 0, combinationsWinAmounts = new double[0] }
                    );

                    List<double> combinationsWinAmounts = new List<double>();

                    // A null amount array yields an empty list; otherwise each value is scaled, so
                    // multiplier 3 turns [1.5, 2] into [4.5, 6].
                    foreach (double val in rewardInfo.combinationsWinAmounts ?? new double[0])
                    {
                        combinationsWinAmounts.Add(multiplier * val);
                    }

                    bonusFreeSpinsRewardDataDto = new BonusFreeSpinsRewardDataDto(
                        _bonusGameData,
                        (int) rewardInfo.freeSpinAmount,
                        rewardInfo.freeSpinMode ?? -1,
                        null,
                        rewardInfo.initWinAmount,
                        rewardInfo.betValue,
                        BonusFreeSpinsRewardDataTypes.AddFreeSpins,
                        0,
                        combinationsWinAmounts,
                        0,
                        1
                    );

                    // Only the first complete combination is used; if there is none, the click
                    // model gets a null reward.
                    break;
                }
            }

            return new ChooseFsModeBonusClickModel(
                MiniGameClickState.PlayAnimation,
                bonusFreeSpinsRewardDataDto,
                selectedItemId,
                response.combinations.Length
            );
        }
        #endregion
    }
}
