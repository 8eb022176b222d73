/*
 * Converts bonus game API responses into pick bonus models by parsing JSON info blocks into
 * Newtonsoft anonymous types. BuildStartDto reads the seed and round id and stores the seed, which
 * BuildItemData multiplies into every coin value. The start response must therefore be processed
 * before any click response. Each item's feature id decides its win type, and the fail list holds
 * the non-coin types in server order.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.PickBonus.BonusGameContainer.Model;

namespace BRITEVEX.PickBonus.BonusGameContainer
{
    public class PickBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, PickBonusStartModel, PickBonusClickModel>
    {
        public PickBonusDataBuilder(BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
        }

        public PickBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // Only seed and roundId are used from the start info; a roundId above 0 selects
            // Restore.
            var startInfo = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new
            {
                seed = 0d,
                roundId = 0,
                gameOver = new object[0]
            });

            _seed = startInfo.seed;

            var selectedItems = BuildSelectedItemsData(response.items, response.combinations);
            var startState = startInfo.roundId > 0 ? MiniGameStartState.Restore : MiniGameStartState.Regular;
            // Pirate items carry 0 and are skipped, so the total is the sum of coin values; items
            // worth 10, 0 and 5 give 15.
            var accumulatedTotalWin = GetAccumulatedTotalWin(selectedItems);

            return new PickBonusStartModel(startState, GetItemsActivityStates(response.items), selectedItems, accumulatedTotalWin, BuildFailsItems(selectedItems), _bonusGameData.Type);
        }

        public PickBonusClickModel BuildClickDto(BonusGameApiPlayDto response, PickBonusStartModel startDto)
        {
            var clickState = response.gameOver ? MiniGameClickState.Finish : MiniGameClickState.Continue;
            var selectedItems = BuildSelectedItemsData(response.selectedItems, response.combinations);
            var winData = new BonusGameWinDataDto(_bonusGameData, GetTotalWin(response.info));

            return new PickBonusClickModel(clickState, selectedItems, winData, BuildFailsItems(selectedItems));
        }

        private double GetAccumulatedTotalWin(List<PickBonusItemInfo> selectedItems)
        {
            var accumulatedWin = 0d;

            foreach (var item in selectedItems)
            {
                if (item.WinValue > 0)
                {
                    accumulatedWin += item.WinValue;
                }
            }

            return accumulatedWin;
        }

        /// <summary>
        /// Reads only the active flag, one entry per item in response order, including items that
        /// BuildSelectedItemsData leaves out.
        /// </summary>
        private bool[] GetItemsActivityStates(IReadOnlyList<ItemDto> responseItems)
        {
            var result = new bool[responseItems.Count];

            for (int i = 0; i < responseItems.Count; i++)
            {
                var item = JsonConvert.DeserializeAnonymousType(responseItems[i].info.ToString(), new
                {
                    active = true,
                    sticky = 0,
                    selected = false,
                    feature = 0
                });

                result[i] = item.active;
            }

            return result;
        }

        /// <summary>
        /// Items whose feature is below 0 are left out, so the list can be shorter than the input.
        /// The start response passes all items here, while a click passes only its selected items.
        /// </summary>
        private List<PickBonusItemInfo> BuildSelectedItemsData(ItemDto[] selectedItems, CombinationDto[] combinations)
        {
            var itemsData = new List<PickBonusItemInfo>();

            foreach (var selectedItem in selectedItems)
            {
                var itemInfo = JsonConvert.DeserializeAnonymousType(selectedItem.info.ToString(), new
                {
                    active = false,
                    sticky = 0,
                    selected = false,
                    feature = 0
                });

                if (itemInfo.feature > -1)
                {
                    var itemData = BuildItemData(itemInfo.feature, combinations, selectedItem.itemId, itemInfo.selected);
                    itemsData.Add(itemData);
                }
            }

            return itemsData;
        }

        private PickBonusItemInfo BuildItemData(int feature, CombinationDto[] combinations, int itemId, bool selected)
        {
            string winType;
            var winValue = 0d;

            // Feature 17 maps to SILVER_PIRATE and 18 to GOLD_PIRATE, both with value 0; any other
            // feature is a coin multiplier.
            switch (feature)
            {
                case 17:
                {
                    winType = "SILVER_PIRATE";
                    break;
                }
                case 18:
                {
                    winType = "GOLD_PIRATE";
                    break;
                }
                default:
                {
                    // The value comes from a combination whose features all equal this id. If
                    // several match, the last wins; if none match, the value stays 0. Since All is
                    // true for an empty list, a combination without features matches every id. A
                    // first reward of 5 with seed 2 gives 10.
                    foreach (var combination in combinations)
                    {
                        if (combination.features.All(x => x.id == feature))
                        {
                            winValue = combination.rewards.First().value * _seed;
                        }
                    }

                    winType = "COINS_MULTIPLIER";
                    break;
                }
            }

            return new PickBonusItemInfo(itemId, winType, winValue, selected);
        }

        /// <summary>
        /// Reads totalWin from the play response info for the win data built in BuildClickDto.
        /// </summary>
        private double GetTotalWin(object data)
        {
            return JsonConvert.DeserializeAnonymousType(data.ToString(), new
            {
                totalWin = default(double)
            }).totalWin;
        }

        /// <summary>
        /// Keeps every non-coin type in list order, the order the action builder uses to index fail
        /// markers.
        /// </summary>
        private List<string> BuildFailsItems(List<PickBonusItemInfo> selectedItems)
        {
            var fails = new List<string>();

            foreach (var selectedItem in selectedItems)
            {
                if (selectedItem.WinType != "COINS_MULTIPLIER")
                {
                    fails.Add(selectedItem.WinType);
                }
            }

            return fails;
        }

        /// <summary>
        /// Stays 0 until BuildStartDto runs, and while it is 0 every coin value comes out 0.
        /// </summary>
        private double _seed;
        private BonusGameData _bonusGameData;
    }
}
