/*
 * Translates bonus-game server responses into the start and click models of the gemstone pick
 * game. BuildStartDto reads the average bet from the preview's info JSON, counts matched features
 * per set into _setsProgress, and stores the pickable items. BuildClickDto then marks the picked
 * item in that stored list, bumps its set's counter, and computes rewards and the win. Because the
 * two methods share state, BuildStartDto must run on the same instance before any BuildClickDto.
 * Sets are numbered 0 to 4, matching the five-slot arrays.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.PreciousGemstone.BonusGameContainer.Models;

namespace BRITEVEX.PreciousGemstone.BonusGameContainer
{
    public class PreciousGemstoneBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto,
        PreciousGemstoneBonusStartModel, PreciousGemstoneBonusClickModel>
    {
        private readonly BonusGameData _bonusGameData;
        /// <summary>
        /// Holds one counter per set id 0 to 4. A set id outside that range throws
        /// IndexOutOfRangeException when used as an index.
        /// </summary>
        private readonly int[] _setsProgress = new int[5];
        private double _averageBet;
        /// <summary>
        /// Assigned by BuildStartDto. BuildClickDto searches and mutates this same list, and the
        /// click model passes it on as FeatureItems.
        /// </summary>
        private List<PreciousGemstoneBonusFeatureItem> _featureItems;

        public PreciousGemstoneBonusDataBuilder(BonusGameData bonusGameData, object additionalInfo)
        {
            _bonusGameData = bonusGameData;
        }

        public PreciousGemstoneBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // Anonymous template for DeserializeAnonymousType; keys missing from the info JSON
            // keep these zero defaults.
            var infoFormat = new {seed = 0d, gc = 0};
            var info = JsonConvert.DeserializeAnonymousType(response.info.ToString(), infoFormat);
            _averageBet = info.seed;

            UpdateSetsProgress(response);
            _featureItems = GetFeatureItems(response.items);
            // Any matched feature counts as progress. For example, counters {0,1,0,0,0} sum to 1,
            // which gives GameInProgress; all zeros give GameReady.
            var state = _setsProgress.Sum() > 0 ? MiniGameStartState.GameInProgress : MiniGameStartState.GameReady;
            // The long sum of completed multipliers is passed as the model's totalAmount.
            var totalMultiplier = GetCurrentMultiplier(GetBonusCombinations(response.combinations));
            return new PreciousGemstoneBonusStartModel(state, _averageBet, _featureItems, _bonusGameData.LaunchMode,
                totalMultiplier, response);
        }

        public PreciousGemstoneBonusClickModel BuildClickDto(BonusGameApiPlayDto response,
            PreciousGemstoneBonusStartModel startDto)
        {
            var state = response.gameOver ? MiniGameClickState.GameOver : MiniGameClickState.GameInProgress;
            var rewards = GetRewards(response.combinations);
            var selectedItemDto = GetSelectedItem(response);
            // An itemId absent from the stored start list makes Find return null, and the next
            // assignments then throw NullReferenceException.
            var selectedItem = _featureItems.Find(item => item.Id == selectedItemDto.itemId);
            // The feature id comes from the picked item's info, not from the stored list; it is -1
            // when the info lacks a feature key.
            var id = JsonConvert.DeserializeAnonymousType(selectedItemDto.info.ToString(), new {feature = -1}).feature;
            selectedItem.FeatureId = id;
            selectedItem.Selected = true;

            var combinations = GetBonusCombinations(response.combinations);
            // The picked feature id must lie in 0 to 4 to index _setsProgress.
            _setsProgress[id]++;
            var currentMultiplier = GetCurrentMultiplier(combinations);

            var winData = new BonusGameWinDataDto(_bonusGameData,
                state == MiniGameClickState.GameOver ? _averageBet * currentMultiplier : 0d);
            var items = BuildItemsData(response.selectedItems, response.gameOver);
            // AvailableFeatures is passed as null, so the input processor takes its pickable items
            // from this click model's FeatureItems.
            return new PreciousGemstoneBonusClickModel(response, state, _averageBet, rewards, _featureItems,
                selectedItem, winData, null, startDto.IsMfe, items);
        }

        private static long GetCurrentMultiplier(List<PreciousGemstoneBonusCombination> combinations)
        {
            // For example, complete 3, incomplete 4 and complete 5 give 8; an empty list gives 0.
            return combinations.Where(combination => combination.IsComplete).Sum(combination => combination.Multiplier);
        }

        private static List<PreciousGemstoneBonusCombination> GetBonusCombinations(CombinationDto[] combinationDtos)
        {
            var combinations = new List<PreciousGemstoneBonusCombination>();
            foreach (var combination in combinationDtos)
            {
                // One END_GAME reward anywhere in the combination marks it as ending the game.
                var isEndGame = combination.rewards.Any(reward => reward.type == "END_GAME");
                var id = combination.features.Length != 0
                    ? combination.features[0].id
                    : -1;
                // All reward values are summed, END_GAME rewards included, and the fraction is
                // dropped by the cast. For example, 2.0 + 1.5 gives 3.
                var multiplier =
                    (int) combination.rewards.Sum(reward => reward.value);
                combinations.Add(new PreciousGemstoneBonusCombination(combination.combinationId, (int) multiplier,
                    combination.complete, id, isEndGame));
            }

            return combinations;
        }

        private double[] GetRewards(CombinationDto[] combinations)
        {
            // Slot index equals set id, so the array lines up with _setsProgress and the FeatureId
            // lookup in the click model.
            var rewards = new double[5];
            for (var setId = 0; setId < 5; setId++)
            {
                var reward = GetSetReward(combinations, setId);
                rewards[setId] = reward;
            }

            return rewards;
        }

        private double GetSetReward(CombinationDto[] combinations, int setId)
        {
            // Takes the first COINS_MULTIPLIER reward of the set's combination; a null reward or a
            // missing match gives 0.
            return GetSetCombination(combinations, setId).rewards
                .FirstOrDefault(r => r.type == "COINS_MULTIPLIER")
                ?.value ?? 0;
        }

        private static CombinationDto GetSetCombination(CombinationDto[] combinations, int setId)
        {
            var setCombination = new CombinationDto();
            // Breaks on the first combination whose info FeatureId equals setId; with no match,
            // the empty CombinationDto created above is returned.
            foreach (var combination in combinations)
            {
                var info = combination.info.ToObject<CombinationInfoDto>();
                if (info.FeatureId != setId)
                    continue;

                setCombination = combination;
                break;
            }

            return setCombination;
        }

        private void UpdateSetsProgress(BonusGameApiPreviewDto response)
        {
            for (var setId = 0; setId < 5; setId++)
            {
                var sum = 0;
                var combination = GetCombinationBySetId(response.combinations, setId);
                // Counts only features that are matched and whose id equals the set being scanned.
                foreach (var feature in combination.features)
                {
                    if (feature.matched && feature.id == setId)
                    {
                        sum++;
                    }
                }

                _setsProgress[setId] = sum;
            }
        }

        private static CombinationDto GetCombinationBySetId(CombinationDto[] combinations, int setId)
        {
            var setCombination = new CombinationDto();
            // Without a break, the last combination matching setId wins. This differs from
            // GetSetCombination, which keeps the first.
            foreach (var combination in combinations)
            {
                var info = combination.info.ToObject<CombinationInfoDto>();

                if (info.FeatureId != setId)
                    continue;

                setCombination = combination;
            }

            return setCombination;
        }

        private static List<PreciousGemstoneBonusFeatureItem> GetFeatureItems(ItemDto[] responseItems)
        {
            var items = new List<PreciousGemstoneBonusFeatureItem>();
            foreach (var responseItem in responseItems)
            {
                // A missing feature key leaves the id at -1 through the ItemInfoDto default.
                var info = responseItem.info.ToObject<ItemInfoDto>();
                var id = info.Feature;

                items.Add(new PreciousGemstoneBonusFeatureItem(responseItem.itemId, id, info.Selected));
            }

            return items;
        }

        private static ItemDto GetSelectedItem(BonusGameApiPlayDto response)
        {
            // Starts from the first entry, so an empty selectedItems array throws. The loop then
            // lets the last entry whose info is Selected win, and the first entry is kept if none
            // is.
            var selectedItem = response.selectedItems[0];
            foreach (var item in response.selectedItems)
            {
                var info = item.info.ToObject<ItemInfoDto>();

                if (info.Selected)
                {
                    selectedItem = item;
                }
            }

            return selectedItem;
        }

        private IReadOnlyList<PreciousGemstoneBonusFeatureItem> BuildItemsData(IReadOnlyList<ItemDto> items,
            bool isLastPick = false)
        {
            var result = new List<PreciousGemstoneBonusFeatureItem>();
            foreach (var item in items)
            {
                var itemInfo = item.info.ToObject<ItemInfoDto>();
                // Before the last pick only selected items are returned; on the last pick every
                // item is returned with its own Selected flag.
                if (itemInfo.Selected || isLastPick)
                {
                    result.Add(new PreciousGemstoneBonusFeatureItem(item.itemId, itemInfo.Feature, itemInfo.Selected));
                }
            }

            return result;
        }
    }
}
