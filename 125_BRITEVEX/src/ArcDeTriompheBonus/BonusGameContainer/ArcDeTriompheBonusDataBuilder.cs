/*
 * Converts bonus-game API responses into the start and click models of a pick game with six sets,
 * numbered 0 to 5. The builder keeps state between calls: the seed from the preview info, stored
 * as _averageBet, the list of picked items and one pick counter per set. BuildStartDto must run
 * first, since it sets _averageBet and loads picks already made in a resumed round; each
 * BuildClickDto then appends the one newly picked item and bumps its set's counter. Once no picks
 * remain, the win is the sum of the reached combination multipliers times _averageBet.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.ArcDeTriompheBonus.BonusGameContainer.Models;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ArcDeTriompheBonus.BonusGameContainer
{
    public class ArcDeTriompheBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto,
        BonusGameApiPlayDto, ArcDeTriompheBonusStartModel, ArcDeTriompheBonusClickModel>
    {
        private readonly bool _isTicketGame;
        /// <summary>
        /// One counter per set id, indexed by SetId; a set id outside 0 to 5 throws. Nothing resets
        /// the counters, so they accumulate over the builder's lifetime.
        /// </summary>
        private readonly List<int> _setsProgress = new List<int> {0, 0, 0, 0, 0, 0};
        private double _averageBet;
        private BonusGameData _bonusGameData;
        private List<ArcDeTriompheBonusItem> _selectedItems = new List<ArcDeTriompheBonusItem>();

        public ArcDeTriompheBonusDataBuilder(BonusGameData bonusGameData, object additionalInfo)
        {
            // Without additional info, or without a ticket key in its JSON, _isTicketGame stays
            // false.
            if (additionalInfo != null)
            {
                var anonymousType = new {ticket = false};
                var deserializedObbj =
                    JsonConvert.DeserializeAnonymousType(additionalInfo.ToString(), anonymousType);
                _isTicketGame = deserializedObbj.ticket;
            }

            _bonusGameData = bonusGameData;
        }

        public ArcDeTriompheBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // The anonymous template only fixes field names and types; keys absent from the info
            // JSON come back as 0.
            var model = new {seed = (double) 0, roundId = 0, picksLeft = 0};
            var infoObject = JsonConvert.DeserializeAnonymousType(response.info.ToString(), model);

            _averageBet = infoObject.seed;
            var roundId = infoObject.roundId;
            var picksLeft = infoObject.picksLeft;

            var combinationsItems = GetCombinationsItems(response.combinations);
            _selectedItems = GetSelectedItems(response.items);

            // Restores counters for a resumed round, e.g. two earlier picks with feature 3 leave
            // _setsProgress[3] at 2.
            foreach (var selectedItem in _selectedItems) _setsProgress[selectedItem.SetId]++;

            // A positive roundId marks a returning game; 0 means a fresh start.
            var startModel = new ArcDeTriompheBonusStartModel(
                roundId > 0 ? MiniGameStartState.GameReturning : MiniGameStartState.GameStart,
                _averageBet, picksLeft, combinationsItems, _selectedItems,
                _setsProgress, _bonusGameData.LaunchMode != BonusLaunchModes.fromSlot);

            return startModel;
        }

        public ArcDeTriompheBonusClickModel BuildClickDto(BonusGameApiPlayDto response,
            ArcDeTriompheBonusStartModel startDto)
        {
            var state = response.gameOver ? MiniGameClickState.BonusGameOver : MiniGameClickState.InProgress;

            var picksLeftModel = new {picksLeft = 0};
            var picksLeft = JsonConvert.DeserializeAnonymousType(response.info.ToString(), picksLeftModel).picksLeft;

            var combinationsItems = GetCombinationsItems(response.combinations);

            // The picked item's info feature is its set id; a missing feature gives -1, which
            // makes the counter index below throw.
            var selectedItem = GetSelectedItem(response);
            var model = new {feature = -1};
            var selectedItemId = JsonConvert.DeserializeAnonymousType(selectedItem.info.ToString(), model).feature;

            // Picked items carry only Id and SetId; multiplier and extra picks stay 0.
            _selectedItems.Add(new ArcDeTriompheBonusItem(selectedItem.itemId, selectedItemId, 0, 0));
            _setsProgress[selectedItemId]++;
            var clickedSetProgress = GetDimmedItems(response, state);
            var userChoice = selectedItem.itemId;
            var winSetId = selectedItemId;
            // StepId is the set's count after this pick, e.g. the third pick in set 2 gives 3.
            var stepId = _setsProgress[selectedItemId];
            var totalMultiplier = GetTotalMultiplier(picksLeft, combinationsItems);

            // GetTotalMultiplier returns 0 while picks remain, so the win amount is 0 until the
            // last pick.
            var winData = new BonusGameWinDataDto(_bonusGameData, totalMultiplier * _averageBet);

            var clickModel = new ArcDeTriompheBonusClickModel(
                state,
                _averageBet,
                picksLeft,
                combinationsItems,
                _selectedItems,
                _setsProgress,
                clickedSetProgress,
                userChoice,
                winSetId,
                stepId,
                winData,
                _isTicketGame,
                _bonusGameData.LaunchMode);

            return clickModel;
        }

        /// <summary>
        /// Sums, for each set, the multipliers of its first N combinations, where N is the set's
        /// pick count; this relies on GetCombinationsItems ordering each set by feature count. With
        /// counts [2,0,1,0,0,0] the result is set 0's first two multipliers plus set 2's first. A
        /// set with more picks than combinations throws IndexOutOfRangeException.
        /// </summary>
        private double GetTotalMultiplier(int picksLeft, ArcDeTriompheBonusItem[] combinationsItems)
        {
            var totalMultiplier = 0d;
            if (picksLeft == 0)
                for (var setId = 0; setId < _setsProgress.Count; setId++)
                    for (var setProgress = 0; setProgress < _setsProgress[setId]; setProgress++)
                    {
                        var combinationSetItems = combinationsItems.Where(item => item.SetId == setId).ToArray();
                        totalMultiplier += combinationSetItems[setProgress].Multiplier;
                    }

            return totalMultiplier;
        }

        /// <summary>
        /// Returns the first entry whose info has selected true, else the first entry; an empty
        /// array throws IndexOutOfRangeException.
        /// </summary>
        private static ItemDto GetSelectedItem(BonusGameApiPlayDto response)
        {
            foreach (var itemDto in response.selectedItems)
            {
                var anonymousType = new {selected = false, feature = -1, greenItem = false, extraWin = -1};
                var deserializedObbj =
                    JsonConvert.DeserializeAnonymousType(itemDto.info.ToString(), anonymousType);
                if (deserializedObbj.selected) return itemDto;
            }

            return response.selectedItems[0];
        }

        /// <summary>
        /// Flattens the combinations into items with consecutive ids, starting with set 0. Within a
        /// set, step k is the combination with k+1 features, so a set of three yields the 1-, 2-
        /// and 3-feature combinations in that order. First throws InvalidOperationException if a
        /// feature count is missing or a combination has no COINS_MULTIPLIER reward; a missing
        /// EXTRA_PICKS reward counts as 0.
        /// </summary>
        private static ArcDeTriompheBonusItem[] GetCombinationsItems(CombinationDto[] combinations)
        {
            var arcDeTriompheCombinationsItems = new ArcDeTriompheBonusItem[combinations.Length];

            var id = 0;
            for (var setId = 0; setId < 6; setId++)
            {
                var combinationSet = GetCombinationSet(combinations, setId);
                for (var setProgress = 0; setProgress < combinationSet.Count; setProgress++)
                {
                    var featureLength = setProgress + 1;
                    var combination = combinationSet.First(c => c.features.Length == featureLength);
                    var multiplier = combination.rewards.First(r => r.type == "COINS_MULTIPLIER").value;
                    var extraPicks = combination.rewards.FirstOrDefault(r => r.type == "EXTRA_PICKS")?.value ?? 0;
                    var newItem = new ArcDeTriompheBonusItem(id, setId, multiplier, (int) extraPicks);
                    arcDeTriompheCombinationsItems[id] = newItem;
                    id++;
                }
            }

            return arcDeTriompheCombinationsItems;
        }

        /// <summary>
        /// Keeps only items marked selected; a missing feature key gives set id -1.
        /// </summary>
        private static List<ArcDeTriompheBonusItem> GetSelectedItems(ItemDto[] responseItems)
        {
            var items = new List<ArcDeTriompheBonusItem>();
            foreach (var item in responseItems)
            {
                var currentSelectedObject = new {selected = false};
                var deserializedCurrentSelected =
                    JsonConvert.DeserializeAnonymousType(item.info.ToString(), currentSelectedObject);

                if (!deserializedCurrentSelected.selected) continue;

                var featureObject = new {feature = -1};
                var feature = JsonConvert.DeserializeAnonymousType(item.info.ToString(), featureObject);

                items.Add(new ArcDeTriompheBonusItem(item.itemId, feature.feature, 0, 0));
            }

            return items;
        }

        /// <summary>
        /// Filters by the featureId in each combination's info JSON and keeps the input order.
        /// </summary>
        private static List<CombinationDto> GetCombinationSet(CombinationDto[] combinations, int setId)
        {
            var combinationSetList = new List<CombinationDto>();
            foreach (var combination in combinations)
            {
                var featureIdObject = new {featureId = -1};
                var featureId = JsonConvert.DeserializeAnonymousType(combination.info.ToString(), featureIdObject);
                if (featureId.featureId == setId) combinationSetList.Add(combination);
            }

            return combinationSetList;
        }

        /// <summary>
        /// Returns the entries of response.selectedItems not marked selected, but only when the
        /// game is over; otherwise it returns an empty list.
        /// </summary>
        private static List<ArcDeTriompheBonusItem> GetDimmedItems(BonusGameApiPlayDto response,
            MiniGameClickState bonusState)
        {
            var items = new List<ArcDeTriompheBonusItem>();
            if (bonusState == MiniGameClickState.BonusGameOver)
                foreach (var item in response.selectedItems)
                {
                    var infoObject = new {selected = false, feature = -1, greenItem = false, extraWin = -1};
                    var feature = JsonConvert.DeserializeAnonymousType(item.info.ToString(), infoObject);
                    if (feature.selected) continue;

                    items.Add(new ArcDeTriompheBonusItem(item.itemId, feature.feature, 0, 0));
                }

            return items;
        }
    }
}
