/*
 * Turns the bonus server's preview and play responses into the start and click models. Both build
 * methods parse the response's JSON info string and pass its items through GetItems to filter and
 * order them. When at least two items remain, SetRewardToItems copies each item's coin multiplier
 * from its matching combination. The methods then split an offer off the multipliers list when no
 * picks remain, and build last-round indexes when gameRound equals
 * CashOrSmashConstants.LastRoundIndex. BuildClickDto reuses the StartPrize that BuildStartDto
 * derived from the rounded seed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;

using Newtonsoft.Json;

using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

using BRITEVEX.CashOrSmashBonus.BonusGameContainer.Models;

namespace BRITEVEX.CashOrSmashBonus.BonusGameContainer
{
    public class CashOrSmashDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, CashOrSmashStartModel, CashOrSmashClickModel>
    {
        private readonly string _bonusGameType;
        private readonly BonusGameData _bonusGameData;

        public CashOrSmashDataBuilder(BonusGameData bonusGameData)
        {
            _bonusGameType = bonusGameData.Type;
            _bonusGameData = bonusGameData;
        }

        public CashOrSmashClickModel BuildClickDto(BonusGameApiPlayDto response, CashOrSmashStartModel startDto)
        {
            MiniGameClickState clickState = response.gameOver ? MiniGameClickState.GameOver : MiniGameClickState.InGame;
            
            // Only these four fields are read; by default the deserializer ignores any other
            // properties in the info JSON.
            var info = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new
            {
                picksLeft = 0,
                gameRound = 0,
                multipliers = new double[] { },
                totalWin = 0.0
            });

            int picksLeft = info.picksLeft;
            bool isLastRound = info.gameRound == CashOrSmashConstants.LastRoundIndex;

            PlayItem[] items = GetItems(response.selectedItems, isLastRound);

            // Rewards are looked up only when there are at least two items, so a lone item gets no
            // reward here. Outside the last round only completed combinations are searched; in the
            // last round all combinations are.
            if (items.Length > 1)
            {
                IEnumerable<CombinationDto> completedCombinations = isLastRound
                    ? response.combinations
                    : response.combinations.Where(comb => comb.complete);
                SetRewardToItems(items, completedCombinations.ToList());
            }

            // A roundId of 0 forces round 0 whatever gameRound says, so such a response never
            // takes the last-round branches below, even though isLastRound already shaped the item
            // filtering.
            int currentRoundId = response.roundId == 0 ? 0 : info.gameRound;

            PlayItem lastSelected = null;
            if (items.Length > 0)
            {
                // In the last round a pick is reported only once no picks remain, and it is the
                // first item flagged Selected; First throws InvalidOperationException if none is.
                // In other rounds the pick is the item with the highest Order.
                if (currentRoundId == CashOrSmashConstants.LastRoundIndex)
                {
                    if (picksLeft == 0)
                    {
                        // last round can be omitted by server, because this is not an API action  
                        lastSelected = items.First(item => item.Selected);
                    }
                }
                else
                {
                    lastSelected = items[items.Length-1];
                }
            }

            // The game counts as completed when no items came back, or in the last round while
            // picks remain.
            bool isGameCompleted = lastSelected == null;

            OfferData offerDto = null;
            // Example: multipliers [5, 12, 30] give an offer multiplier of 30 and previous values
            // [5, 12]. An empty array fails at index -1 with ArgumentOutOfRangeException. The int
            // cast truncates fractions, and Math.Round rounds half to even, so a totalWin of 2.5
            // becomes 2.
            if (info.picksLeft == 0 && currentRoundId != CashOrSmashConstants.LastRoundIndex)
            {
                List<double> multipliers = new List<double>(info.multipliers);
                int lastBankerIndex = multipliers.Count - 1;
                double lastMultiplier = multipliers[lastBankerIndex];
                multipliers.RemoveAt(lastBankerIndex);

                offerDto = new OfferData(info.gameRound, startDto.StartPrize, (int)lastMultiplier, multipliers, Math.Round(info.totalWin, 0));
            }

            LastRoundData lastRoundData = null;
            if (currentRoundId == CashOrSmashConstants.LastRoundIndex)
            {
                // Max throws on an empty multipliers array. A value of -1 marks an index that the
                // chosen branch leaves unset.
                int maxMultipier = (int)info.multipliers.Max();
                int lastMultiplierId = -1;
                
                int finalItemId = -1;

                int finalMultiplier = -1;
                int finalMultiplierId = -1;

                int lastItemMultiplierId = -1;

                // Every path indexes items[0] and items[1], so at least two items are required.
                // With picks left, these are the first two items in Order.
                if (picksLeft == 0)
                {
                    // second item iteraction skipped on server: 
                    if (items[0].Selected)
                    {
                        // When the first item is selected, it is the final item and its reward
                        // gives finalMultiplierId, while the other item's reward gives
                        // lastItemMultiplierId.
                        lastItemMultiplierId = CashOrSmashConstants.MultiplierToItemId[items[1].Reward];
                        
                        finalItemId = items[0].ItemId;
                        finalMultiplierId = CashOrSmashConstants.MultiplierToItemId[items[0].Reward];
                    }
                    else
                    {
                        lastItemMultiplierId = CashOrSmashConstants.MultiplierToItemId[items[0].Reward];
                        
                        lastMultiplierId = items[1].ItemId;
                        // Stores the MultiplierToItemId index of the reward on items[1], not the
                        // multiplier itself; for example, a reward of 20 stores 11.
                        finalMultiplier = CashOrSmashConstants.MultiplierToItemId[items[1].Reward];
                    }
                }
                else
                {
                    lastMultiplierId = items[1].ItemId;
                    
                    finalItemId = items[0].ItemId;
                }

                lastRoundData = new LastRoundData(maxMultipier,
                                                  lastMultiplierId,
                                                      finalMultiplier,
                                                          finalItemId,
                                                              finalMultiplierId,
                                                                  lastItemMultiplierId,
                                                                      startDto.StartPrize,
                                                                          Math.Round(info.totalWin, 0));
            }
            
            // The win data gets the unrounded totalWin, unlike the offer and last-round data.
            var winData = new BonusGameWinDataDto(_bonusGameData, info.totalWin);

            return new CashOrSmashClickModel(currentRoundId, info.picksLeft, lastSelected, items, isGameCompleted, offerDto, lastRoundData, clickState, winData);
        }

        /// <summary>
        /// Unlike BuildClickDto, this method builds an offer whenever picksLeft is 0, including in
        /// the last round, with the rounded seed as its prize and a win of 0.
        /// </summary>
        public CashOrSmashStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var info = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new { seed = 0.0, picksLeft = 0, gameRound = 0, lastRoundIndex = 0, multipliers = new double[] { } });
            var selectedItems = new List<PlayItem>();

            // Outside the last round only items with Order above -1 that are flagged Selected are
            // restored. In the last round only items with groupId 0 are kept, selected or not.
            if (info.gameRound != CashOrSmashConstants.LastRoundIndex)
            {
                PlayItem[] items = GetItems(response.items, false);
                selectedItems.AddRange(items.Where(item => item.Selected));
            }
            else
            {
                PlayItem[] items = GetItems(response.items, true);
                // data contains bankers and hidden multipliers
                selectedItems.AddRange(items.Where(item => item.GroupId == 0));
            }

            MiniGameStartState startState = MiniGameStartState.AutoContinue;

            // start from last round was cheated by server, but we need to support this state
            if (selectedItems.Count > 0)
            {
                startState = MiniGameStartState.Restore;
            }

            if (selectedItems.Count > 1)
            {
                IEnumerable<CombinationDto> completedCombinations = response.combinations.Where(comb => comb.complete);
                // ToArray copies the list into a new array, but PlayItem is a reference type, so
                // rewards set through the array land on the same objects held in selectedItems.
                SetRewardToItems(selectedItems.ToArray(), completedCombinations.ToList());
            }

            OfferData offerData = null;
            if (info.picksLeft == 0)
            {
                List<double> multipliers = new List<double>(info.multipliers);
                int lastBankerIndex = multipliers.Count - 1;
                double lastMultiplier = multipliers[lastBankerIndex];
                multipliers.RemoveAt(lastBankerIndex);

                offerData = new OfferData(info.gameRound, Math.Round(info.seed, 0), (int)lastMultiplier, multipliers, 0);
            }

            LastRoundData lastRoundData = null;
            if (info.gameRound == CashOrSmashConstants.LastRoundIndex)
            {
                int maxMultipier = (int)info.multipliers.Max();
                // Needs at least two items with groupId 0, or indexing throws
                // ArgumentOutOfRangeException. The first item in Order is the final item, and the
                // second supplies lastMultiplierId.
                int lastMultiplierId = selectedItems[1].ItemId;
                int finalItemId = selectedItems[0].ItemId;
                
                lastRoundData = new LastRoundData(maxMultipier, lastMultiplierId, -1, finalItemId, -1, -1, 0, 0);
            }

            return new CashOrSmashStartModel(Math.Round(info.seed, 0), selectedItems, offerData, info.picksLeft, lastRoundData, _bonusGameType, startState);
        }

        /// <summary>
        /// Ignores unactive items and sort
        /// shouldSelectAll - need forLast round: it contains only bankers, if none of them were
        ///                   the case will be that no more action is needed to finish the game
        
        // example of the state of items received after the fifth round (before the sixth)
        //[
        //  {
        //    "info": "{\"selected\":true,\"active\":true,\"order\":-1,\"groupId\":-1,\"feature\":5,\"previousFeature\":5}"
        //  },
        //  {
        //    "info": "{\"selected\":true,\"active\":true,\"order\":0,\"groupId\":1,\"feature\":17,\"previousFeature\":16}"
        //  },
        //  {
        //    "info": "{\"selected\":true,\"active\":false,\"order\":-1,\"groupId\":2}"
        //  },
        //  {
        //    "info": "{\"selected\":true,\"active\":false,\"order\":-1,\"groupId\":2}"
        //  },
        //  {
        //    "info": "{\"selected\":true,\"active\":false,\"order\":-1,\"groupId\":2}"
        //  }
        //]
        /// </summary>
        private PlayItem[] GetItems(ItemDto[] responseItems, bool shouldSelectAll)
        {
            var items = new List<PlayItem>();
            foreach (ItemDto item in responseItems)
            {
                var info = JsonConvert.DeserializeAnonymousType(item.info.ToString(), new { selected = false, active = false, feature = -1, order = -1, groupId = 0, previousFeature = -1 });

                // In the example above, only the second item passes either way: it alone has an
                // order above -1, and none has groupId 0. An item with order -1 and groupId 0
                // would pass only when shouldSelectAll is true.
                if (info.order > -1 || (shouldSelectAll && info.groupId == 0))
                {
                    items.Add(new PlayItem(item.itemId, info.feature, info.selected, info.active, info.order, info.groupId, info.previousFeature));
                }
            }

            // OrderBy sorts ascending and is stable, so items with equal Order keep the server's
            // sequence, and groupId 0 items with order -1 come first.
            return items.OrderBy(item => item.Order).ToArray();
        }

        private void SetRewardToItems(PlayItem[] items, List<CombinationDto> rewards)
        {
            for (int i = 0; i < items.Length; i++)
            {
                int featureId = items[i].Feature;
                // Items with feature -1 are skipped and keep their current Reward.
                if (featureId > -1)
                {
                    // Each comparison deserializes a combination's info again. First throws
                    // InvalidOperationException if no combination has this featureId, or if that
                    // combination has no COINS_MULTIPLIER reward. The cast truncates the value, so
                    // 2.9 becomes 2.
                    int reward = (int)rewards.First(rwd => JsonConvert.DeserializeAnonymousType(rwd.info.ToString(), new { featureId = -1 }).featureId == featureId)
                                        .rewards.First(r => r.type == CashOrSmashConstants.CoinsMultiplierReward)
                                        .value;
                    items[i].Reward = reward;
                }
            }
        }
    }
}
