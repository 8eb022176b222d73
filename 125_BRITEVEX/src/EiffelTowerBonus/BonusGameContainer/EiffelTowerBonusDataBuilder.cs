/*
 * Turns the bonus-game API's preview and play responses into start and click models for a grid of
 * RowCount rows. Each response carries item and combination info as JSON. This is parsed into
 * lists of EiffelTowerBonusItem and EiffelTowerBonusCombination, which are then laid onto a new
 * ItemDto[row][index] grid whose ids run row * itemsInRow + index. Items are matched to
 * combinations through the item's feature id. Call BuildStartDto before BuildClickDto, because
 * only BuildStartDto sets _averageBet from the preview seed, and BuildClickDto multiplies that
 * value by the total multiplier to get the final win.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.EiffelTowerBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using ItemDto = BRITEVEX.EiffelTowerBonus.BonusGameContainer.Models.ItemDto;

namespace BRITEVEX.EiffelTowerBonus.BonusGameContainer
{
    public class EiffelTowerBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto,
        BonusGameApiPlayDto, EiffelTowerBonusStartModel, EiffelTowerBonusClickModel>
    {
        private readonly bool _isTicketGame;
        private readonly int _itemsInRow;
        /// <summary>
        /// Set only by BuildStartDto and 0 until then, so a click model built earlier would report
        /// a zero win.
        /// </summary>
        private double _averageBet;
        private BonusGameData _bonusGameData;

        public EiffelTowerBonusDataBuilder(BonusGameData bonusGameData, object additionalInfo, int itemsInRow)
        {
            // With no additional info, _isTicketGame stays false. A JSON object without a "ticket"
            // property also leaves it at the template default, false.
            if (additionalInfo != null)
            {
                var infoObj = new {ticket = false};
                var info = JsonConvert.DeserializeAnonymousType(additionalInfo.ToString(), infoObj);
                _isTicketGame = info.ticket;
            }

            _bonusGameData = bonusGameData;
            _itemsInRow = itemsInRow;
        }

        public EiffelTowerBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // The preview info's "seed" value becomes the average bet. If the property is missing,
            // the template default 0.0 is used.
            var infoObj = new {seed = 0.0};
            var info = JsonConvert.DeserializeAnonymousType(response.info.ToString(), infoObj);
            _averageBet = info.seed;

            var items = GetActualItems(response.items);
            // The current row is the group of the first active item, and First throws
            // InvalidOperationException if no item is active. A row above 0 means earlier rows
            // were already played, so the game resumes from saved state.
            var currentRow = GetCurrentRow(items);
            var gameState = currentRow > 0 ? MiniGameStartState.PlayFromSavedState : MiniGameStartState.StartGame;
            var combinations = GetBonusCombinations(response.combinations);
            var currentMultiplier = GetCurrentMultiplier(combinations);
            var wonAllRowsRestored = new bool[EiffelTowerBonusConstants.RowCount];
            var allItems = CreateEmptyItems();
            // Rebuilds each finished row. The win-all flag comes from the count of selected items,
            // and isRestoring true makes every item in these rows DimState.
            if (currentRow > 0)
                for (var i = 0; i < currentRow; i++)
                {
                    var rowIndex = i;
                    var rowItems = items.Where(item => item.GroupId == rowIndex).ToList();
                    wonAllRowsRestored[i] = WasWinAllInRow(rowItems);
                    FillDtoValuesForSingleRow(allItems[i], rowItems, wonAllRowsRestored[i], combinations, true);
                }

            // The last argument is true for any launch mode other than Default and Retry.
            return new EiffelTowerBonusStartModel(gameState, _averageBet, currentRow,
                currentMultiplier, allItems, wonAllRowsRestored,
                _bonusGameData.LaunchMode != BonusLaunchModes.Default &&
                _bonusGameData.LaunchMode != BonusLaunchModes.Retry);
        }

        public EiffelTowerBonusClickModel BuildClickDto(BonusGameApiPlayDto response, EiffelTowerBonusStartModel startDto)
        {
            var clickState = response.gameOver ? MiniGameClickState.PlayEnd : MiniGameClickState.CanContinue;

            var items = GetActualItems(response.selectedItems);
            var combinations = GetBonusCombinations(response.combinations);

            // A win-all pick reveals the whole row, so several items can be selected. In that case
            // the picked item is the one whose feature maps to a win-all combination.
            var pickedItem = GetPickedItem(items.Where(i => i.Selected).ToList(), combinations);
            var currentRow = pickedItem.GroupId;
            var currentMultiplier = GetCurrentMultiplier(combinations);
            // The in-row index is the id modulo the row length, so id 16 with 7 items per row
            // gives index 2.
            var indexInRow = GetIndexInRow(pickedItem.Id);

            var allItems = CreateEmptyItems();
            var wonAllRows = new bool[EiffelTowerBonusConstants.RowCount];
            // Only the current row's flag is set, and all other rows stay false in the click
            // model.
            wonAllRows[currentRow] = IsWinAllInRow(pickedItem.Feature, combinations);

            FillDtoValuesForSingleRow(allItems[currentRow], items, wonAllRows[currentRow], combinations);
            var isLastRow = currentRow == EiffelTowerBonusConstants.RowCount - 1;
            var pickedWinType = allItems[currentRow][indexInRow].WinType;
            var itemResultInfo = allItems[currentRow];
            // After a losing pick before the last row, every later row is filled with its outcome
            // and multiplier from the click response.
            if (pickedWinType == ItemWinType.Lose && !isLastRow) SetDimmedItems(allItems, items, currentRow, combinations);

            // A win is reported only when play ends. For example, an average bet of 2.5 and a
            // total multiplier of 4 give 10. While play can continue the amount is 0.
            var winData = new BonusGameWinDataDto(_bonusGameData, clickState == MiniGameClickState.PlayEnd
                ? _averageBet * currentMultiplier
                : 0);

            return new EiffelTowerBonusClickModel(clickState,
                _averageBet, currentRow, currentMultiplier,
                allItems, indexInRow, wonAllRows, isLastRow, pickedWinType, itemResultInfo, _isTicketGame, winData,
                _bonusGameData.LaunchMode);
        }

        /// <summary>
        /// Builds a RowCount by _itemsInRow grid with ids already assigned. With 7 per row, row 1,
        /// index 3 gets id 10.
        /// </summary>
        private ItemDto[][] CreateEmptyItems()
        {
            var allItemsInfo = new ItemDto[EiffelTowerBonusConstants.RowCount][];
            for (var rowId = 0; rowId < EiffelTowerBonusConstants.RowCount; rowId++)
            {
                allItemsInfo[rowId] = new ItemDto[_itemsInRow];
                for (var itemInRowId = 0; itemInRowId < _itemsInRow; itemInRowId++)
                    allItemsInfo[rowId][itemInRowId] = new ItemDto(rowId * _itemsInRow + itemInRowId);
            }

            return allItemsInfo;
        }

        /// <summary>
        /// With exactly one selected item, that item is returned. Otherwise the first selected item
        /// tied to a win-all combination is returned, or null when there is none, including when
        /// nothing is selected.
        /// </summary>
        private static EiffelTowerBonusItem GetPickedItem(List<EiffelTowerBonusItem> selectedItems,
            List<EiffelTowerBonusCombination> combinations)
        {
            EiffelTowerBonusItem pickedItem = null;
            if (selectedItems.Count == 1)
            {
                pickedItem = selectedItems[0];
            }
            else
            {
                foreach (var selectedItem in selectedItems)
                    if (combinations.Any(c => c.FeatureId == selectedItem.Feature && c.IsWinAll))
                    {
                        pickedItem = selectedItem;
                        break;
                    }
            }


            return pickedItem;
        }

        /// <summary>
        /// Sums the multipliers of complete combinations. Win-all combinations add nothing because
        /// their multiplier is 0, so complete multipliers 2 and 3 give 5.
        /// </summary>
        private static long GetCurrentMultiplier(List<EiffelTowerBonusCombination> combinations)
        {
            return combinations.Where(combination => combination.IsComplete).Sum(combination => combination.Multiplier);
        }

        private static int GetCurrentRow(List<EiffelTowerBonusItem> items)
        {
            return items.First(i => i.Active).GroupId;
        }

        /// <summary>
        /// Fields missing from an item's info JSON take the template defaults: selected and active
        /// false, groupId and feature -1.
        /// </summary>
        private static List<EiffelTowerBonusItem> GetActualItems(global::BonusGame.Api.Model.Dto.V1.ItemDto[] responseItems)
        {
            var actualItems = new List<EiffelTowerBonusItem>();
            foreach (var item in responseItems)
            {
                var itemObj = new
                {
                    selected = false,
                    groupId = -1,
                    active = false,
                    feature = -1
                };
                var itemInfo = JsonConvert.DeserializeAnonymousType(item.info.ToString(), itemObj);
                actualItems.Add(new EiffelTowerBonusItem(item.itemId, itemInfo.groupId, itemInfo.selected,
                    itemInfo.active, itemInfo.feature));
            }

            return actualItems;
        }

        private static List<EiffelTowerBonusCombination> GetBonusCombinations(CombinationDto[] combinationDtos)
        {
            var combinations = new List<EiffelTowerBonusCombination>();
            foreach (var combinationDto in combinationDtos)
            {
                var gameOver = combinationDto.rewards.Any(reward => reward.type == EiffelTowerBonusConstants.EndGameRewardType);
                var winAll = combinationDto.rewards.Any(reward =>
                    reward.type == EiffelTowerBonusConstants.WinAllRewardType);
                // The multiplier is the sum of all reward values, cast to int, or 0 for win-all.
                // The feature is the id of the first listed feature, or -1 when no feature is
                // listed.
                var multiplier = winAll
                    ? 0
                    : (int) combinationDto.rewards.Sum(reward => reward.value);
                var feature = combinationDto.features.Length > 0 ? combinationDto.features[0].id : -1;
                combinations.Add(new EiffelTowerBonusCombination(combinationDto.combinationId, multiplier,
                    combinationDto.complete, feature,
                    gameOver, winAll));
            }

            return combinations;
        }

        /// <summary>
        /// First marks the row's win-all slot. It then copies selection and outcome from the
        /// matching server item onto each grid item, skipping grid items with no matching server
        /// item. Outcome is set only while WinType is None, so the pre-marked win-all slot keeps
        /// WinAll and gets no multiplier here. Item states are set last because they depend on
        /// WinType and Multiplier.
        /// </summary>
        private void FillDtoValuesForSingleRow(IReadOnlyList<ItemDto> dtoRow, List<EiffelTowerBonusItem> rowItems,
            bool wonAllRow, List<EiffelTowerBonusCombination> combinations, bool isRestoring = false)
        {
            var winAllIndex = FindWinAllIndexInRow(rowItems, combinations);
            dtoRow[winAllIndex].WinType = ItemWinType.WinAll;
            foreach (var item in dtoRow)
            {
                var bonusItem = rowItems.FirstOrDefault(i => i.Id == item.Id);
                if (bonusItem == null)
                    continue;
                item.Selected = bonusItem.Selected;
                // When several combinations share a feature id, the first one is used.
                var combination = combinations.FirstOrDefault(c => c.FeatureId == bonusItem.Feature);
                if (combination != null && (item.WinType == ItemWinType.None))
                {
                    item.Multiplier = combination.Multiplier;
                    if (combination.IsWinAll)
                        item.WinType = ItemWinType.WinAll;
                    else if (combination.IsEndGame)
                        item.WinType = ItemWinType.Lose;
                    else
                        item.WinType = ItemWinType.Coins;
                }
            }

            if (wonAllRow) SetItemStatesWithAllRowWin(dtoRow,isRestoring);
            else SetItemStates(dtoRow,isRestoring);
        }

        /// <summary>
        /// Returns the in-row index of the first row item whose feature belongs to a win-all
        /// combination. If no such item exists, the id stays -1 and GetIndexInRow returns -1
        /// unchanged.
        /// </summary>
        private int FindWinAllIndexInRow(List<EiffelTowerBonusItem> rowItems,
            List<EiffelTowerBonusCombination> combinations)
        {
            var winAllItemId = -1;
            foreach (var rowItem in rowItems)
                if (combinations.Any(c => c.FeatureId == rowItem.Feature && c.IsWinAll))
                {
                    winAllItemId = rowItem.Id;
                    break;
                }

            return GetIndexInRow(winAllItemId);
        }

        private static void SetDimmedItems(ItemDto[][] itemsByRow,
            List<EiffelTowerBonusItem> clickItems,
            int currentRow,
            List<EiffelTowerBonusCombination> combinations)
        {
            for (var rowId = 0; rowId < itemsByRow.Length; rowId++)
                if (rowId > currentRow)
                    foreach (var item in itemsByRow[rowId])
                    {
                        var clickItem = clickItems.FirstOrDefault(i => i.Id == item.Id);
                        // An item missing from the click response uses its own grid id as the
                        // feature key for the lookup.
                        var checkedItemId = clickItem != null ? clickItem.Feature : item.Id;
                        var combination = combinations.FirstOrDefault(c => c.FeatureId == checkedItemId);
                        if (combination != null)
                        {
                            item.Multiplier = combination.Multiplier;
                            if (combination.IsWinAll)
                                item.WinType = ItemWinType.WinAll;
                            else if (combination.IsEndGame)
                                item.WinType = ItemWinType.Lose;
                            else
                                item.WinType = ItemWinType.Coins;
                        }
                    }
        }

        /// <summary>
        /// When restoring, every item is dimmed. Otherwise losing items become NotActive and all
        /// others Active, so the whole row shows as won.
        /// </summary>
        private static void SetItemStatesWithAllRowWin(IEnumerable<ItemDto> dtoRow,bool isRestoring = false)
        {
            foreach (var itemInRow in dtoRow)
                itemInRow.ItemState = isRestoring?ItemState.DimState:
                    itemInRow.WinType == ItemWinType.Lose ? ItemState.NotActive : ItemState.Active;
        }

        /// <summary>
        /// When restoring, every item is dimmed. Otherwise unselected items become NotActive, and
        /// the selected item becomes Active if its multiplier is above 0 and Lose if not.
        /// </summary>
        private static void SetItemStates(IEnumerable<ItemDto> dtoRow,bool isRestoring = false)
        {
            foreach (var itemInRow in dtoRow)
                if (!itemInRow.Selected)
                    itemInRow.ItemState =isRestoring?ItemState.DimState: ItemState.NotActive;
                else
                    itemInRow.ItemState = isRestoring
                        ? ItemState.DimState
                        : itemInRow.Multiplier > 0 ? ItemState.Active : ItemState.Lose;
        }


        /// <summary>
        /// First throws InvalidOperationException if no combination carries this feature id.
        /// </summary>
        private static bool IsWinAllInRow(int selectedItemFeature, List<EiffelTowerBonusCombination> combinations)
        {
            return combinations.First(c => c.FeatureId == selectedItemFeature).IsWinAll;
        }

        /// <summary>
        /// A normal pick selects one item, so more than one selected item in a row is read as a
        /// win-all in that row.
        /// </summary>
        private static bool WasWinAllInRow(List<EiffelTowerBonusItem> rowItems)
        {
            return rowItems.Count(item => item.Selected) > 1;
        }

        /// <summary>
        /// Subtracts the row length until the value is below it, which equals id % _itemsInRow for
        /// ids of 0 or more. For example, 23 with 7 per row gives 23, 16, 9, 2. Negative ids come
        /// back unchanged.
        /// </summary>
        private int GetIndexInRow(int selectedItem)
        {
            var indexInRow = selectedItem;
            for (; indexInRow >= _itemsInRow; indexInRow -= _itemsInRow)
            {
            }

            return indexInRow;
        }
    }
}
