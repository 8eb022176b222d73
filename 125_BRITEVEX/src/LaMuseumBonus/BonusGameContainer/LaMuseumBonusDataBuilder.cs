/*
 * Turns bonus server responses into the start and click models of the La Museum pick game. The
 * constructor reads the jackpot and honeypot amounts once. BuildStartDto reads the average bet,
 * the per-set rewards, the per-set progress and the item list. BuildClickDto then updates that
 * same state in place for every pick. BuildStartDto must therefore run before any BuildClickDto.
 * Each set's combination is found by the featureId in its JSON info, and each item's set by the
 * feature in its info.
 */
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.LaMuseumBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.LaMuseumBonus.BonusGameContainer
{
    public class LaMuseumBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, LaMuseumBonusStartModel, LaMuseumBonusClickModel>
    {
        private readonly BonusGameData _bonusGameData;

        /// <summary>
        /// Read once from additionalInfo and used as a set's reward whenever that set's combination
        /// has no COINS_MULTIPLIER reward.
        /// </summary>
        private readonly double _jackpotAmount;

        /// <summary>
        /// Passed through unchanged into every click model.
        /// </summary>
        private readonly double _honeypotAmount;

        /// <summary>
        /// Set from the seed field of the preview info in BuildStartDto; BuildClickDto reads it, so
        /// the start call must come first.
        /// </summary>
        private double _averageBet;

        /// <summary>
        /// Built in BuildStartDto and then changed by each click, which gives the chosen item its
        /// feature id and sets its Selected flag.
        /// </summary>
        private List<LaMuseumFeatureItem> _featureItems;

        /// <summary>
        /// Counts matched picks per set, indexed by set id 0 to 3. The same array instance goes to
        /// the start model, so increments made on click also show through startDto.SetsProgress.
        /// </summary>
        private readonly int[] _setsProgress = new int[4];

        public LaMuseumBonusDataBuilder(BonusGameData bonusGameData, object additionalInfo)
        {
            // additionalInfo must stringify to JSON text with jackpot and honeypot numbers.
            var deserializedInfo = JsonConvert.DeserializeAnonymousType(additionalInfo.ToString(), new
            {
                jackpot = 0.0,
                honeypot = 0.0
            });
            _jackpotAmount = deserializedInfo.jackpot;
            _honeypotAmount = deserializedInfo.honeypot;
            _bonusGameData = bonusGameData;
        }

        public LaMuseumBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var seedData = new
            {
                seed = 0.0
            };
            var deserializedInfo = JsonConvert.DeserializeAnonymousType(response.info.ToString(), seedData);
            _averageBet = deserializedInfo.seed;
            var currentRewards = GetRewards(response.combinations);
            UpdateSetsProgress(response);
            _featureItems = GetFeatureItems(response.items);
            // Progress in any set means a resumed game: progress {0,1,0,2} sums to 3 and gives
            // Continue, while all zeros give New.
            return new LaMuseumBonusStartModel(_setsProgress.Sum() > 0 ? MiniGameStartState.Continue : MiniGameStartState.New, _averageBet, currentRewards, _setsProgress, _featureItems);
        }

        public LaMuseumBonusClickModel BuildClickDto(BonusGameApiPlayDto response, LaMuseumBonusStartModel startDto)
        {
            var bonusState = response.gameOver ? MiniGameClickState.Complete : MiniGameClickState.Continue;
            var currentRewards = GetRewards(response.combinations);
            var selectedItemDto = GetSelectedItem(response);

            // The picked item is matched by id against the list from BuildStartDto and then
            // updated in place.
            var selectedItem = _featureItems.Find(item => item.Id == selectedItemDto.itemId);
            var deserializedInfo =
                JsonConvert.DeserializeAnonymousType(selectedItemDto.info.ToString(), new { feature = -1 });
            // The picked item's feature value is the set id. It indexes both _setsProgress and
            // currentRewards, so it must lie between 0 and 3.
            var setId = deserializedInfo.feature;
            selectedItem.FeatureId = setId;
            selectedItem.Selected = true;
            _setsProgress[setId]++;
            var dimmedItems = GetDimmedItems(response, bonusState);
            // The jackpot set pays its reward directly, and the other sets multiply theirs by the
            // average bet; for example, multiplier 5 at an average bet of 200 gives 1000.
            var winSum = setId == LaMuseumBonusConstants.JackpotSetId
                ? currentRewards[setId]
                : currentRewards[setId] * _averageBet;
            var winData = new BonusGameWinDataDto(_bonusGameData, winSum);

            return new LaMuseumBonusClickModel(bonusState, _averageBet, currentRewards, _honeypotAmount, _featureItems, selectedItem,
                dimmedItems, winData);
        }

        /// <summary>
        /// Returns one reward for each set index from 0 to 3.
        /// </summary>
        private double[] GetRewards(CombinationDto[] combinations)
        {
            var rewards = new double[4];
            for (var i = 0; i < 4; i++)
            {
                rewards[i] = GetSetReward(combinations, i);
            }

            return rewards;
        }

        private double GetSetReward(CombinationDto[] combinations, int setId)
        {
            var currentSetCombination = GetSetCombination(combinations, setId);
            // A set without a COINS_MULTIPLIER reward pays _jackpotAmount instead.
            var reward = currentSetCombination.rewards.FirstOrDefault(r => r.type == LaMuseumBonusConstants.CoinsMultiplierReward);
            return reward == null ? _jackpotAmount : reward.value;
        }

        private static CombinationDto GetSetCombination(CombinationDto[] combinations, int setId)
        {
            // The search starts from an empty combination; when several combinations share the
            // set's featureId, the last one wins.
            var currentSetCombination = new CombinationDto();
            foreach (var combination in combinations)
            {
                var deserializedInfo = JsonConvert.DeserializeAnonymousType(combination.info.ToString(),
                    new { featureId = -1 });
                if (deserializedInfo.featureId == setId)
                {
                    currentSetCombination = combination;
                }
            }

            return currentSetCombination;
        }

        /// <summary>
        /// For each set, counts the features in that set's combination that are matched and carry
        /// the set's own id.
        /// </summary>
        private void UpdateSetsProgress(BonusGameApiPreviewDto response)
        {
            for (var i = 0; i < 4; i++)
            {
                var setCombination = GetCombinationBySetId(response.combinations, i);
                var progress = 0;
                foreach (var feature in setCombination.features)
                {
                    if (feature.matched && feature.id == i)
                    {
                        progress++;
                    }
                }

                _setsProgress[i] = progress;
            }
        }

        /// <summary>
        /// Runs the same search as GetSetCombination: it returns the last combination whose info
        /// featureId equals setId, or else a new empty one.
        /// </summary>
        private static CombinationDto GetCombinationBySetId(CombinationDto[] combinations, int setId)
        {
            var setCombination = new CombinationDto();
            foreach (var combination in combinations)
            {
                var info = JsonConvert.DeserializeAnonymousType(combination.info.ToString(),
                    new { featureId = -1 });
                if (info.featureId == setId)
                {
                    setCombination = combination;
                }
            }

            return setCombination;
        }

        private static List<LaMuseumFeatureItem> GetFeatureItems(ItemDto[] responseItems)
        {
            var res = new List<LaMuseumFeatureItem>();
            foreach (var itemDto in responseItems)
            {
                var deserializedInfo =
                    JsonConvert.DeserializeAnonymousType(itemDto.info.ToString(), new { selected = false, feature = -1 });
                // An unselected item gets feature -1 even if its info carries a feature, so only
                // picked items show a set.
                var featureId = deserializedInfo.selected ? deserializedInfo.feature : -1;
                res.Add(new LaMuseumFeatureItem(itemDto.itemId, featureId, deserializedInfo.selected));
            }

            return res;
        }

        private static List<LaMuseumFeatureItem> GetDimmedItems(BonusGameApiPlayDto response, MiniGameClickState bonusState)
        {
            var res = new List<LaMuseumFeatureItem>();
            // Dimmed items are reported only when the game ends; otherwise the list stays empty.
            if (bonusState == MiniGameClickState.Complete)
            {
                foreach (var itemDto in response.selectedItems)
                {
                    var deserializedInfo =
                        JsonConvert.DeserializeAnonymousType(itemDto.info.ToString(), new { selected = false, feature = -1 });
                    // Entries in selectedItems whose info says not selected are the ones to dim,
                    // and they keep their feature id.
                    if (!deserializedInfo.selected)
                    {
                        res.Add(new LaMuseumFeatureItem(itemDto.itemId, deserializedInfo.feature, false));
                    }
                }
            }

            return res;
        }

        private static ItemDto GetSelectedItem(BonusGameApiPlayDto response)
        {
            // Needs at least one entry. It falls back to the first entry, and when several entries
            // are marked selected it returns the last one.
            var selectedItem = response.selectedItems[0];
            foreach (var itemDto in response.selectedItems)
            {
                var deserializedInfo =
                    JsonConvert.DeserializeAnonymousType(itemDto.info.ToString(), new { selected = false, feature = -1 });
                if (deserializedInfo.selected)
                {
                    selectedItem = itemDto;
                }
            }

            return selectedItem;
        }
    }
}
