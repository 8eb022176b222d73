/*
 * Turns bonus-game server responses into the start and click models for a coin-picking minigame.
 * BuildStartDto reads the items, the seed and initial multiplier from the info JSON, and the
 * reward combinations. When the session is being resumed, it also replays the already-picked coins
 * onto a new table. BuildClickDto parses the combinations again, marks the picked coin selected on
 * the table held by the start model, and finds that coin's reward by matching its feature id.
 * BuildStartDto must run first, because only it sets the average bet that BuildClickDto reports
 * and multiplies.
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
using BRITEVEX.RoyalFlipBonus.BonusGameContainer.Models;

namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer.Builders
{
    public class RoyalFlipBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto,
        RoyalFlipBonusStartModel, RoyalFlipBonusClickModel>
    {
        #region Private Fields

        private readonly bool _isTicketGame;
        /// <summary>
        /// Set from the seed in the start response. BuildClickDto reuses it, so it stays 0 if
        /// BuildStartDto has not been called.
        /// </summary>
        private double _averageBet;
        private readonly BonusGameData _bonusGameData;

        #endregion

        public RoyalFlipBonusDataBuilder(BonusGameData bonusGameData, object additionalInfo)
        {
            if (additionalInfo != null)
            {
                var additionalInfoModel = new
                {
                    ticket = false
                };

                // The anonymous object only supplies the target shape and defaults. If
                // additionalInfo is null or its JSON lacks the property, the flag stays false.
                var deserializedObject = JsonConvert.DeserializeAnonymousType(additionalInfo.ToString(), additionalInfoModel);

                _isTicketGame = deserializedObject.ticket;
            }

            _bonusGameData = bonusGameData;
        }

        public RoyalFlipBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var itemDtoList = GetActualItems(response.items);

            // info is expected to hold a seed and a nested simpleValues object. A missing seed
            // deserializes to 0.
            var beforeMultipliers = JsonConvert.DeserializeAnonymousType(response.info.ToString(),
                new { seed = (double)0, simpleValues = new object() });

            var initialMultipliersValue = GetInitialMultiplierValue(beforeMultipliers.simpleValues);
            _averageBet = beforeMultipliers.seed;

            var winningCombinationsDto = GetBonusCombinations(response.combinations);

            var cumulatedMultiplier = GetCumulatedMultiplier(winningCombinationsDto, initialMultipliersValue);

            var table = new RoyalFlipBonusTableModel();

            var startState = GetStartState(itemDtoList);

            // Restore means the response already has picked items, so their outcomes are copied
            // onto the new table. On a first run the table is left as constructed.
            if (startState == MiniGameStartState.Restore)
            {
                RestoreCoins(coins: itemDtoList, combinations: winningCombinationsDto, table: table);
            }

            // The info screen is shown at start for every launch mode except GameMap.
            return new RoyalFlipBonusStartModel(startState: startState,
                                                averageBet: _averageBet,
                                                cumulatedMultiplier: cumulatedMultiplier,
                                                table: table,
                                                showInfoOnStart: _bonusGameData.LaunchMode != BonusLaunchModes.GameMap);
        }

        public RoyalFlipBonusClickModel BuildClickDto(BonusGameApiPlayDto response, RoyalFlipBonusStartModel startDto)
        {
            var state = response.gameOver ? MiniGameClickState.Finished : MiniGameClickState.Clicked;

            var winningCombinationsDto = GetBonusCombinations(response.combinations);

            var beforeMultipliers = JsonConvert.DeserializeAnonymousType(response.info.ToString(),
                new { seed = (double)0, simpleValues = new object() });

            var initialMultipliersValue = GetInitialMultiplierValue(beforeMultipliers.simpleValues);
            // The total is recomputed from this response's full combination list rather than added
            // to a locally kept value.
            var cumulatedMultiplier = GetCumulatedMultiplier(winningCombinationsDto, initialMultipliersValue);

            var gameOver = response.gameOver;

            // Only the first selected item is treated as this click. First throws if the response
            // lists none.
            var currentPickedItem = GetActualItems(response.selectedItems).First();

            // Marking the coin on the start model's shared table keeps it out of nonPickedItems
            // below, and the input processor disables it on its next wait.
            startDto.Table.GetItem(currentPickedItem.Id).Selected = true;

            var amountWon = GetCurrentMultiplier(pickedItem: currentPickedItem, combinations: winningCombinationsDto);

            var itemType = GetCurrentItemType(pickedItem: currentPickedItem, combinations: winningCombinationsDto);

            // The win amount is the average bet times the running multiplier, e.g. 2.5 × 12 = 30.
            var vayaWinDataAmount = new BonusGameWinDataDto(_bonusGameData, _averageBet * cumulatedMultiplier);

            var nonPickedItems = startDto.Table.Items.Where(item => !item.Selected).ToList();

            return new RoyalFlipBonusClickModel(state: state,
                averageBet: _averageBet,
                cumulatedMultiplier: cumulatedMultiplier,
                                                amountWon: amountWon,
                                                clickedCoin: currentPickedItem,
                                                isTicketGame: _isTicketGame,
                                                bonusGameWinData: vayaWinDataAmount,
                                                launchMode: _bonusGameData.LaunchMode,
                                                itemType: itemType,
                                                gameOver: gameOver,
                                                nonPickedItems: nonPickedItems);
        }

        #region Private Methods

        /// <summary>
        /// Takes the first combination whose features include the coin's feature id. With no match
        /// this yields 0, and GetCurrentItemType below yields None through the same lookup.
        /// </summary>
        private double GetCurrentMultiplier(RoyalFlipBonusItemDto pickedItem, List<RoyalFlipBonusCombinationsDto> combinations)
        {
            return combinations.FirstOrDefault(x => x.Features.Select(y => y.id).Contains(pickedItem.FeatureId))?.MultiplierValue ?? 0;
        }

        private ItemType GetCurrentItemType(RoyalFlipBonusItemDto pickedItem, List<RoyalFlipBonusCombinationsDto> combinations)
        {
            return combinations.FirstOrDefault(x => x.Features.Select(y => y.id).Contains(pickedItem.FeatureId))?.ItemType ?? ItemType.None;
        }

        /// <summary>
        /// The info defaults are selected false and feature -1. A coin whose JSON has no feature
        /// keeps -1 and matches no combination unless one lists feature id -1.
        /// </summary>
        private static List<RoyalFlipBonusItemDto> GetActualItems(ItemDto[] responseItems)
        {
            var result = new List<RoyalFlipBonusItemDto>();

            foreach (var item in responseItems)
            {
                var itemInfo = new
                {
                    selected = false,
                    feature = -1,
                    isExtraHand = false,
                    extraHandFeature = -1,
                };

                var deserializedObject = JsonConvert.DeserializeAnonymousType(item.info.ToString(), itemInfo);

                var dtoItem = new RoyalFlipBonusItemDto(item.itemId)
                {
                    Selected = deserializedObject.selected,
                    FeatureId = deserializedObject.feature,
                };

                result.Add(dtoItem);
            }

            return result;
        }

        private List<RoyalFlipBonusCombinationsDto> GetBonusCombinations(CombinationDto[] responseCombinations)
        {
            var result = new List<RoyalFlipBonusCombinationsDto>();

            foreach (var item in responseCombinations)
            {
                // Type precedence is: a COINS_MULTIPLIER reward wins, then an empty reward array
                // means NoWin, then END_GAME, otherwise None. A null rewards array makes
                // isCoinNoWin false, so it ends as None. For example, rewards [END_GAME,
                // COINS_MULTIPLIER 3] give Multiplier with value 3.
                var multiCoinReward = item.rewards?.FirstOrDefault(reward => reward?.type == "COINS_MULTIPLIER");
                var endGameReward = item.rewards?.FirstOrDefault(reward => reward?.type == "END_GAME");
                var isCoinNoWin = item.rewards?.Length == 0;

                var itemType = multiCoinReward != null
                    ? ItemType.Multiplier
                    : isCoinNoWin
                        ? ItemType.NoWin
                        : endGameReward != null
                            ? ItemType.EndGame
                            : ItemType.None;

                var multiplierValue = multiCoinReward?.value ?? 0;

                result.Add(new RoyalFlipBonusCombinationsDto(id: item.combinationId,
                                                             itemType: itemType,
                                                             matchCount: item.matchCount,
                                                             multiplierValue: multiplierValue,
                                                             features: item.features));
            }

            return result;
        }

        /// <summary>
        /// Adds each Multiplier combination's match count times its value to the initial
        /// multiplier. For example, initial 1 with (2 × 3) and (1 × 5) gives 1 + 6 + 5 = 12. Other
        /// types add nothing.
        /// </summary>
        private static double GetCumulatedMultiplier(List<RoyalFlipBonusCombinationsDto> combinations, double initialMultipliers)
        {
            var cumulatedMultiplier = combinations.Where(x => x.ItemType == ItemType.Multiplier)
                .Sum(coin => coin.MatchCount * coin.MultiplierValue);

            return initialMultipliers + cumulatedMultiplier;
        }

        private MiniGameStartState GetStartState(List<RoyalFlipBonusItemDto> items)
        {
            if (items.Any(x => x.Selected))
            {
                return MiniGameStartState.Restore;
            }

            return MiniGameStartState.FirstRun;
        }

        /// <summary>
        /// A coin whose feature id matches no combination leaves its table slot untouched. For each
        /// match, the coin's selection and feature and the combination's type and multiplier are
        /// copied onto the table item with the same id.
        /// </summary>
        private void RestoreCoins(List<RoyalFlipBonusItemDto> coins, IReadOnlyCollection<RoyalFlipBonusCombinationsDto> combinations, RoyalFlipBonusTableModel table)
        {
            foreach (var coin in coins)
            {
                var combination = combinations.FirstOrDefault(i=> i.Features.Select(y=>y.id).Contains(coin.FeatureId));
                if (combination != null)
                {
                    var tableItem = table.GetItem(coin.Id);

                    tableItem.Selected = coin.Selected;
                    tableItem.FeatureId = coin.FeatureId;
                    tableItem.WinType = combination.ItemType;
                    tableItem.MultiplierValue = combination.MultiplierValue;

                }
            }
        }

        /// <summary>
        /// Reads initialMultiplier from the simpleValues JSON. A missing property gives 0.
        /// </summary>
        private double GetInitialMultiplierValue(object simpleValues)
        {
            var deserializedObject = JsonConvert.DeserializeAnonymousType(simpleValues.ToString(), new { initialMultiplier = default(double) });

            return deserializedObject.initialMultiplier;
        }

        #endregion
    }
}
