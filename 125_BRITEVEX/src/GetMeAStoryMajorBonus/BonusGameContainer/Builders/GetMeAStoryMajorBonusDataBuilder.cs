/*
 * Turns bonus-game server responses into start and click models for a game with an inner and an
 * outer wheel. BuildStartDto reads the round id from the preview's info JSON. From it, it derives
 * the free-spin text, the labels on both wheels and the starting angle of the inner wheel.
 * BuildClickDto finds the selected item on each wheel and sums the GOODS rewards of completed
 * combinations into one free-spin reward. The item ids for each wheel, the sector count and the
 * valid game fields all come from GetMeAStoryMajorBonusConstants, and each reward's details come
 * from parsing its info JSON.
 */
namespace BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.Builders
{
    using System.Collections.Generic;
    using System.Linq;
    using global::BonusGame.Api.Model.Dto;
    using global::BonusGame.Api.Model.Dto.V1;
    using JsonParser.Implementation;
    using Linq.Extras;
    using BRITEVEX.BonusGame.Common;
    using BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.Models;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;

    public class GetMeAStoryMajorBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto,
        BonusGameApiPlayDto, GetMeAStoryMajorBonusStartModel, GetMeAStoryMajorBonusClickModel>
    {
        /// <summary>
        /// Only rewards of this type are counted or parsed anywhere in this builder; other reward
        /// types are ignored.
        /// </summary>
        private const string RewardType = "GOODS";

        private readonly BonusGameData _bonusGameData;

        public GetMeAStoryMajorBonusDataBuilder(BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
        }

        public GetMeAStoryMajorBonusClickModel BuildClickDto(BonusGameApiPlayDto response,
            GetMeAStoryMajorBonusStartModel bonusStartDto)
        {
            // The round id is used to look up the outer-wheel item ids, so it must be a round
            // those constants define.
            var roundId = response.roundId;
            // Each id stays -1 if no selected item belongs to that wheel. When several selected
            // items match one wheel, the last one in selectedItems wins.
            var idItemForOuterWheel = -1;
            var idItemForInnerWheel = -1;
            foreach (var sItem in response.selectedItems)
            {
                if (GetMeAStoryMajorBonusConstants.IdItemsForOuterWheelByRoundId[roundId].Contains(sItem.itemId))
                {
                    idItemForOuterWheel = sItem.itemId;
                }
                if (GetMeAStoryMajorBonusConstants.IdItemsForInnerWheel.Contains(sItem.itemId))
                {
                    idItemForInnerWheel = sItem.itemId;
                }
            }

            // Only completed combinations add to the click reward.
            var combinationsComplete = response.combinations.Where(dto => dto.complete).ToList();
            int fsMode = -1;
            int fsCount = 0;
            double totalBetValue = 0;
            var activeZones = new int[0];

            // The loop takes the highest fsMode (starting from -1) and the highest totalBetValue
            // (starting from 0). It adds up every amount, and takes activeZones from the last
            // reward that has a non-empty list. For example, rewards with amounts 5 and 10 give
            // fsCount 15.
            foreach (var combination in combinationsComplete)
            {
                var rewards = combination.rewards.Where(dto => dto.type == RewardType).ToList();
                foreach (var reward in rewards)
                {
                    var rewardInfo = JsonConvert.DeserializeAnonymousType(reward.info.ToString(), new
                    {
                        totalBetValue = 0d,
                        fsMode = -1,
                        amount = 0,
                        activeZones = ""
                    });

                    fsMode = rewardInfo.fsMode > fsMode ? rewardInfo.fsMode : fsMode;
                    totalBetValue = rewardInfo.totalBetValue > totalBetValue ? rewardInfo.totalBetValue : totalBetValue;
                    fsCount += rewardInfo.amount;
                    // A later non-empty activeZones replaces the earlier array rather than being
                    // merged with it.
                    if (!rewardInfo.activeZones.IsNullOrEmpty())
                    {
                        // The text is split on commas and each part parsed as an int, so an empty
                        // part such as in "1,,2" throws FormatException. Zones not in GameFields
                        // are dropped; if GameFields holds 3 and 7, then "3,7,99" gives [3,7].
                        activeZones = rewardInfo.activeZones.Split(',').Select(int.Parse)
                                                .Where(field =>
                                                    GetMeAStoryMajorBonusConstants.GameFields.Contains(field))
                                                .ToArray();
                    }
                }
            }

            // The remainder maps an item id to a sector index, for example 13 % 8 = 5. An
            // unmatched id of -1 stays -1, since the C# remainder keeps the sign of the dividend.
            var innerWheelIdMod = idItemForOuterWheel % 8;
            var outerWheelIdMod = idItemForInnerWheel % 8;

            // The click state is Done when the server reports game over and Start otherwise. The
            // whole free-spin total goes into a reward of the ReplaceFreeSpins type.
            return new GetMeAStoryMajorBonusClickModel(
                response.gameOver ? MiniGameClickState.Done : MiniGameClickState.Start,
                roundId,
                innerWheelIdMod,
                outerWheelIdMod,
                response.gameOver,
                new BonusFreeSpinsRewardDataDto(_bonusGameData, fsCount, fsMode, activeZones, 0.0,
                    totalBetValue, BRITEVEX.BonusGame.Common.BonusFreeSpinsRewardDataTypes.ReplaceFreeSpins, 0.0, null,
                    totalBetValue)); 
        }

        public GetMeAStoryMajorBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // The round id drives the free-spin text, the outer-wheel item set and the angle, so
            // it is read first.
            var roundId = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new
            {
                roundId = 0
            }).roundId;
            var freeSpinValue = GetFreeSpinValue(response.combinations, roundId);
            var innerWheelValues = GetValuesOnInnerWheel(response);
            var outerWheelValues = GetValuesOnOuterWheel(response, roundId);
            var innerWheelAngle = GetInnerWheelAngle(response.items, roundId);

            return new GetMeAStoryMajorBonusStartModel(
                MiniGameStartState.Start,
                roundId,
                innerWheelValues,
                outerWheelValues,
                freeSpinValue,
                innerWheelAngle);
        }

        /// <summary>
        /// Each inner-wheel constant is used as an index into response.items, not matched against
        /// itemId, so the items array must be ordered to match. A combination counts if its first
        /// feature id equals the item's feature. Its first GOODS reward then adds the label fsMode
        /// + 1, so fsMode 2 gives "3", and fsMode 0 adds nothing. The result can therefore hold
        /// fewer labels than there are items, or more if several combinations match.
        /// </summary>
        private static string[] GetValuesOnInnerWheel(BonusGameApiPreviewDto response)
        {
            var indexesOfItemsInResponse = GetMeAStoryMajorBonusConstants.IdItemsForInnerWheel;
            var innerValues = new List<string>();
            foreach (var indexOfItem in indexesOfItemsInResponse)
            {
                var innerItem = response.items[indexOfItem];
                var featureId = JsonConvert.DeserializeAnonymousType(innerItem.info.ToString(), new
                {
                    feature = 0
                }).feature;
                foreach (var combination in response.combinations)
                {
                    // First() throws InvalidOperationException when a combination has no features.
                    // The First on its rewards also throws when a matching combination has no
                    // GOODS reward.
                    if (combination.features.First().id == featureId)
                    {
                        var informationAboutReward = JsonConvert.DeserializeAnonymousType(
                            combination.rewards.First(dto => dto.type == RewardType).info.ToString(), new
                            {
                                fsMode = 0,
                                description = 0
                            });
                        if (informationAboutReward.fsMode != 0)
                        {
                            innerValues.Add((informationAboutReward.fsMode + 1).ToString());
                        }
                    }
                }
            }

            return innerValues.ToArray();
        }

        /// <summary>
        /// Builds the outer-wheel labels the same way, using the round's item ids as indexes into
        /// response.items. A matching reward with no active zones shows its amount. Otherwise it
        /// shows how many of its zones are in GameFields; with 1 and 4 in GameFields, "1,4,9" gives
        /// "2".
        /// </summary>
        private static string[] GetValuesOnOuterWheel(BonusGameApiPreviewDto response, int roundId)
        {
            var indexesOfItemsInResponse = GetMeAStoryMajorBonusConstants.IdItemsForOuterWheelByRoundId[roundId];
            var outerValues = new List<string>();
            foreach (var indexOfItem in indexesOfItemsInResponse)
            {
                var item = response.items[indexOfItem];
                var featureId = JsonConvert.DeserializeAnonymousType(item.info.ToString(), new
                {
                    feature = 0
                }).feature;
                foreach (var combination in response.combinations)
                {
                    if (combination.features.First().id == featureId)
                    {
                        var informationAboutReward = JsonConvert.DeserializeAnonymousType(
                            combination.rewards.First(dto => dto.type == RewardType).info.ToString(), new
                            {
                                activeZones = "",
                                amount = 0
                            });
                        if (informationAboutReward.activeZones.IsNullOrEmpty())
                        {
                            outerValues.Add(informationAboutReward.amount.ToString());
                        }
                        else
                        {
                            var markActiveOnField = informationAboutReward.activeZones.Split(',').Select(int.Parse)
                                                                          .Where(field =>
                                                                              GetMeAStoryMajorBonusConstants.GameFields
                                                                                  .Contains(field))
                                                                          .ToArray().Length.ToString();
                            outerValues.Add(markActiveOnField);
                        }
                    }
                }
            }

            return outerValues.ToArray();
        }

        /// <summary>
        /// Round 0 always starts at angle 0. For other rounds, the first item that is both an
        /// inner-wheel item and marked selected in its info sets the angle.
        /// </summary>
        private static float GetInnerWheelAngle(ItemDto[] items, int roundId)
        {
            if (roundId == 0)
            {
                return 0;
            }
            foreach (var item in items)
            {
                var selected = JsonConvert.DeserializeAnonymousType(item.info.ToString(), new
                {
                    selected = false
                }).selected;
                if (GetMeAStoryMajorBonusConstants.IdItemsForInnerWheel.Contains(item.itemId) & selected)
                {
                    // The division is integer division, so 360 / WheelSectorCount truncates when
                    // the count does not divide 360. For example, with 8 items and itemId 3, the
                    // angle is -(45*5 % 360) = -225.
                    return -(360/GetMeAStoryMajorBonusConstants.WheelSectorCount*
                             (GetMeAStoryMajorBonusConstants.WheelSectorCount - item.itemId%
                              GetMeAStoryMajorBonusConstants.WheelSectorCount)%360);
                }
            }
            // No selected inner-wheel item leaves the wheel at 0.
            return 0f;
        }

        /// <summary>
        /// Round 0 takes the amount from the first reward of the first combination, whatever its
        /// type or completion. Round 1 adds up the GOODS amounts of completed combinations, so
        /// amounts 3 and 5 give "8". Any other round returns an empty string.
        /// </summary>
        private static string GetFreeSpinValue(CombinationDto[] combinations, int roundId)
        {
            var freeSpins = string.Empty;
            var freeSpinsCounter = 0;
            if (roundId == 0)
            {
                // This throws InvalidOperationException when there are no combinations, or when
                // the first combination has no rewards.
                var rewardDto = combinations.First().rewards.First();
                freeSpins = JsonConvert.DeserializeAnonymousType(rewardDto.info.ToString(), new
                {
                    amount = 0
                }).amount.ToString();
            }
            else if (roundId == 1)
            {
                var combinationsComplete = combinations.Where(dto => dto.complete).ToList();
                foreach (var combination in combinationsComplete)
                {
                    var rewards = combination.rewards.Where(dto => dto.type == RewardType).ToList();
                    rewards.ForEach(dto => { freeSpinsCounter += JsonConvert.DeserializeAnonymousType(
                        dto.info.ToString(), new
                        {
                            amount = 0
                        }).amount; });
                }

                freeSpins = freeSpinsCounter.ToString();
            }

            return freeSpins;
        }
    }
}
