/*
 * Turns bonus game server DTOs into the free-spins wheel models. BuildStartDto reads the round id
 * from the preview info, then works out the free-spin text, the inner sector labels and the
 * external wheel angle from the combinations and items. BuildClickDto finds the selected external
 * and inner items and sums the free spins of completed combinations. It collects game fields and
 * wraps them, with the BonusGameData given at construction, in a reward DTO. The round id indexes
 * the per-round table of inner item ids in both paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Core.Utils;
using Linq.Extras;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.WheelFreeSpins.BonusGameContainer.Models;

namespace BRITEVEX.WheelFreeSpins.BonusGameContainer.Builders
{
    public class FreeSpinsWheelBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, FreeSpinsWheelBonusStartModel, FreeSpinsWheelBonusClickModel>
    {
        private readonly BonusGameData _bonusGameData;
        public FreeSpinsWheelBonusDataBuilder(BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
        }

        /// <summary>
        /// bonusStartDto is not used; every value comes from the play response.
        /// </summary>
        public FreeSpinsWheelBonusClickModel BuildClickDto(BonusGameApiPlayDto response, FreeSpinsWheelBonusStartModel bonusStartDto)
        {
            var roundId = response.roundId;
            var itemGetId = -1;
            var innerSectorGetId = -1;
            // When several selected items match a wheel, the last one wins; the value stays -1
            // when none matches.
            foreach (var item in response.selectedItems)
            {
                if (FreeSpinsWheelBonusConstants.IdItemsForExternalWheel.Contains(item.itemId))
                    itemGetId = item.itemId;
                if (FreeSpinsWheelBonusConstants.IdItemsForInnerWheelByRoundId[roundId].Contains(item.itemId))
                    innerSectorGetId = item.itemId;
            }

            // Only completed combinations add to the reward.
            var winCombinations = response.combinations.Where(dto => dto.complete).ToList();

            var modeFs = -1;
            var freeSpinAmount = 0;
            var gameFields = Array<int>.Empty;
            foreach (var combination in winCombinations)
            {
                var goodRewardDtos =
                    combination.rewards.Where(dto => dto.type == "GOODS").ToList();
                foreach (var goodRewardDto in goodRewardDtos)
                {
                    var goodInfo = JsonConvert.DeserializeAnonymousType(goodRewardDto.info.ToString(), new
                    {
                        fsMode = -1,
                        amount = 0,
                        activeZones = ""
                    });

                    // fsMode keeps the highest mode seen, and amounts add up; for example, rewards
                    // of 5 and 3 give 8.
                    modeFs = goodInfo.fsMode > modeFs ? goodInfo.fsMode : modeFs;
                    freeSpinAmount += goodInfo.amount;
                    // Each reward that has zones replaces gameFields rather than adding to it, so
                    // the last such reward decides. Zones outside AllGameFields are dropped; for
                    // example, if 9 is not in AllGameFields, "1,2,9" gives {1,2}.
                    if (!goodInfo.activeZones.IsNullOrEmpty())
                        gameFields = goodInfo.activeZones.Split(',').Select(int.Parse)
                                             .Where(field => FreeSpinsWheelBonusConstants.AllGameFields.Contains(field)).ToArray();
                }
            }

            // Folds the inner item id into sectors 0 to 7; for example, item 11 gives 3. The -1
            // default stays -1, because the C# remainder keeps the sign.
            var newInnerSectorGetId = innerSectorGetId % 8;
            // Only the free-spin amount, the mode and the fields vary; the other reward arguments
            // are fixed literals.
            return new FreeSpinsWheelBonusClickModel(response.gameOver
                                                         ? MiniGameClickState.GameOver
                                                         : MiniGameClickState.Start, roundId, itemGetId,
                                                     newInnerSectorGetId, response.gameOver,
                                                     new BonusFreeSpinsRewardDataDto(_bonusGameData,
                                                                                     freeSpinAmount, modeFs,
                                                                                     gameFields, 0, 0,
                                                                                     BonusFreeSpinsRewardDataTypes.AddFreeSpins,
                                                                                     0, null, 0, 1));
        }

        public FreeSpinsWheelBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var roundId = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new
            {
                roundId = 0
            }).roundId;

            var freeSpinAmountText = GetFreeSpinValue(response.combinations, roundId);
            var innerWheelRewardsText = GetValuesOnInnerWheel(response, roundId);
            var externalWheelAngle = GetExternalWheelAngle(response.items, roundId);

            return new FreeSpinsWheelBonusStartModel(MiniGameStartState.Proceed, roundId,
                                                     innerWheelRewardsText, freeSpinAmountText,
                                                     externalWheelAngle);
        }

        /// <summary>
        /// For each inner item of the round, finds its feature id. For each combination whose first
        /// feature has that id, it adds one label. The label is the GOODS amount when the reward
        /// has no zones; otherwise it is the count of zones in AllGameFields, so valid zones "3,4"
        /// give "2". An item with no matching combination adds nothing, and two matches add two
        /// labels.
        /// </summary>
        private static string[] GetValuesOnInnerWheel(BonusGameApiPreviewDto response, int roundId)
        {
            var innerWheelSectorIds = FreeSpinsWheelBonusConstants.IdItemsForInnerWheelByRoundId[roundId];
            var resultedValuesOnInnerWheel = new List<string>();
            foreach (var innerWheelSectorId in innerWheelSectorIds)
            {
                // response.items is indexed by the item id itself, so every id in the table must
                // be a valid position in items.
                var featureId = JsonConvert.DeserializeAnonymousType(response.items[innerWheelSectorId].info.ToString(), new
                {
                    feature = 0
                }).feature;
                foreach (var combinationDto in response.combinations)
                {
                    // First() needs each combination to have at least one feature; the reward
                    // lookup below likewise needs at least one GOODS reward.
                    if (combinationDto.features.First().id != featureId)
                        continue;
                    var goodInfo = JsonConvert.DeserializeAnonymousType(
                        combinationDto.rewards.Where(dto => dto.type == "GOODS").First().info.ToString(),
                        new
                        {
                            activeZones = "",
                            amount = 0
                        });
                    if (goodInfo.activeZones.IsNullOrEmpty())
                    {
                        resultedValuesOnInnerWheel.Add(goodInfo.amount.ToString());
                        continue;
                    }

                    var gameFieldsIntersection = goodInfo.activeZones.Split(',').Select(int.Parse)
                                                         .Where(field => FreeSpinsWheelBonusConstants.AllGameFields
                                                                                                     .Contains(
                                                                                                         field))
                                                         .ToArray().Length.ToString();
                    resultedValuesOnInnerWheel.Add(gameFieldsIntersection);
                }
            }

            return resultedValuesOnInnerWheel.ToArray();
        }

        /// <summary>
        /// Round 0 always gives 0. Otherwise the first selected external item sets the angle to 45
        /// × (8 − id) mod 360; for example, id 3 gives 225 and id 8 gives 0. With no selected item
        /// the result is 0.
        /// </summary>
        private static float GetExternalWheelAngle(ItemDto[] items, int roundId)
        {
            if (roundId == 0)
                return 0f;
            foreach (var item in items)
            {
                var isSelected = JsonConvert.DeserializeAnonymousType(item.info.ToString(), new
                {
                    selected = false
                }).selected;

                if (FreeSpinsWheelBonusConstants.IdItemsForExternalWheel.Contains(item.itemId) && isSelected)
                {
                    return 45 * (8 - item.itemId) % 360f;
                }
            }

            return 0f;
        }

        /// <summary>
        /// Round 0 takes the amount of the first reward of the first combination, whatever its type
        /// or completion. Round 1 sums the GOODS amounts of completed combinations, so 10 and 5
        /// give "15". Any other round returns the empty string.
        /// </summary>
        private static string GetFreeSpinValue(CombinationDto[] combinations, int roundId)
        {
            var freeSpinAmountText = string.Empty;
            var freeSpinsCounter = 0;
            if (roundId == 0)
            {
                freeSpinAmountText = JsonConvert.DeserializeAnonymousType(combinations.First().rewards.First().info.ToString(), new { amount = 0 }).amount.ToString();
            }
            if (roundId == 1)
            {
                var winningCombinations = combinations.Where(dto => dto.complete).ToList();
                foreach (var winningCombination in winningCombinations)
                {
                    var goodRewardDtos =
                        winningCombination.rewards.Where(dto => dto.type == "GOODS")
                                          .ToList();
                    goodRewardDtos.ForEach(dto => freeSpinsCounter += JsonConvert.DeserializeAnonymousType(dto.info.ToString(), new
                    {
                        amount = 0
                    }).amount);
                }

                freeSpinAmountText = freeSpinsCounter.ToString();
            }

            return freeSpinAmountText;
        }
    }
}
