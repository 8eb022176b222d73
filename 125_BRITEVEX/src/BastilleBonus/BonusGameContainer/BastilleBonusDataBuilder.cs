/*
 * Turns bonus-game server responses into the start and click models of the Bastille bonus. The
 * constructor reads an optional ticket flag from the extra JSON info. BuildStartDto reads the
 * average bet from the preview's info seed, builds the item list and the combination list, and
 * keeps the items and the bet in fields. BuildClickDto then marks the picked item in that same
 * list, finds the combinations that hold its feature and sums the rewards of complete combinations
 * into the win. BuildStartDto must run before BuildClickDto, because the click path reads
 * _actualItems and _averageBet, which only the start path sets.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BastilleBonus.BonusGameContainer.Models;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BonusGameData = BonusGame.Api.Model.Dto.BonusGameData;

namespace BRITEVEX.BastilleBonus.BonusGameContainer
{
    public class BastilleBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto,
        BastilleBonusStartModel, BastilleBonusClickModel>
    {
        /// <summary>
        /// Comes from the preview's info seed and is multiplied by the click's win multiplier to
        /// give the win amount.
        /// </summary>
        private double _averageBet;
        /// <summary>
        /// Created in BuildStartDto and changed in place by BuildClickDto. The same list instance
        /// goes into both models, so marking an item as selected shows up in the start model as
        /// well.
        /// </summary>
        private List<BastilleBonusItem> _actualItems;
        private readonly bool _isTicketGame;
        private BonusGameData _bonusGameData;

        public BastilleBonusDataBuilder(BonusGameData bonusGameData, object additionalInfo)
        {
            // With no extra info, _isTicketGame stays false. The anonymous template only fixes the
            // shape to read; its values are not passed to the deserializer.
            if (additionalInfo!=null)
            {
                var bonusType = new{ticket=false};
                var additional = JsonConvert.DeserializeAnonymousType(additionalInfo.ToString(),bonusType);
                _isTicketGame = additional.ticket;
            }
            _bonusGameData = bonusGameData;
        }

        public BastilleBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var initialInfoType = new
            {
                seed = 0.0,
                winMultipler = 0
            };
            // Only seed is used from this info, and it becomes the average bet.
            var responseInfo=JsonConvert.DeserializeAnonymousType(response.info.ToString(), initialInfoType);
            _averageBet = responseInfo.seed;
            _actualItems = GetActualItems(response.items);
            var combinations = GetPreviewCombinations(response.combinations);
            // Only complete combinations count. For example, complete combinations worth 2 and 3
            // plus an incomplete one worth 5 give 5.
            var winMultiplier = GetTotalWinMultiplier(combinations);
            // A preview in which any item is already selected gives Complete instead of Start. A
            // LaunchMode other than zero marks a non-slot launch.
            return new BastilleBonusStartModel(IsAnyItemWasSelected()?
                MiniGameStartState.Complete:MiniGameStartState.Start,_averageBet,
                winMultiplier,_actualItems,combinations,_bonusGameData.LaunchMode!=0);
        }

        private bool IsAnyItemWasSelected()
        {
            return _actualItems.Any(item=>item.Selected);
        }

        public BastilleBonusClickModel BuildClickDto(BonusGameApiPlayDto response, BastilleBonusStartModel startDto)
        {
            var hitGameOver = response.gameOver?MiniGameClickState.GameComplete:MiniGameClickState.OngoingGame;

            var selectedItemDto = GetSelectedItem(response);

            var featureIdType = new
            {
                feature=-1
            };
            // The picked item's info gives the feature id that is matched against the combinations
            // below.
            var itemInfo = JsonConvert.DeserializeAnonymousType(selectedItemDto.info.ToString(),featureIdType);
            int selectedFeatureId = itemInfo.feature;
            var matchedCombinations = new List<int>();
            int winMultiplier = 0;
            BastilleBonusCombination  winCombination = null;
            // The break adds each combination at most once, even when several of its features
            // share the picked id. Every complete combination adds its rewards, and winCombination
            // ends as the last complete one in response order. For example, complete combinations
            // with rewards 2 and 3 give winMultiplier 5 and keep the second one.
            foreach (var combination in response.combinations)
            {
                foreach (var feature in combination.features)
                {
                    if (feature.id==selectedFeatureId)
                    {
                        matchedCombinations.Add(combination.combinationId);
                        break;
                    }
                }
                if (combination.complete)
                {
                    foreach (var reward in combination.rewards)
                    {
                        winMultiplier += (int) reward.value;
                    }
                    winCombination = GetBastilleBonusCombination(combination);
                }
            }

            // The picked item id must be in the preview's item list. Find returns null otherwise,
            // and the next line then throws.
            var selectedItem =
                _actualItems.Find(
                    item => item.Id == selectedItemDto.itemId);
            selectedItem.Selected = true;

            var dimmedItems = GetDimmedItems(response, hitGameOver);

            // The win is paid only when the game is over. For example, an average bet of 1.5 with
            // a multiplier of 5 gives 7.5; an ongoing game gives 0.
            var winData = new BonusGameWinDataDto(_bonusGameData,
                hitGameOver==MiniGameClickState.GameComplete? _averageBet * winMultiplier : 0);
            return new BastilleBonusClickModel(hitGameOver,selectedItem.Id,
                selectedFeatureId,matchedCombinations.ToArray(),_actualItems,_isTicketGame,
                winMultiplier,_averageBet, winCombination,dimmedItems, winData,_bonusGameData.LaunchMode);
        }

        /// <summary>
        /// Returns the first selectedItems entry whose info has selected set to true, or else the
        /// first entry. An empty array throws.
        /// </summary>
        private static ItemDto GetSelectedItem(BonusGameApiPlayDto response)
        {
            var infoType = new
            {
                selected=false,
                feature=-1,
                isCollectorMode=false,
                idCollectorItemType=-1
            };
           
            foreach (var item in response.selectedItems)
            {
                var itemInfo = JsonConvert.DeserializeAnonymousType(item.info.ToString(),infoType);
               
                if (itemInfo.selected)
                {
                    return item;
                }
            }
            return response.selectedItems[0];
        }

        /// <summary>
        /// Only a finished game yields dimmed items. These are the selectedItems entries not
        /// flagged as selected, each with its feature revealed and Selected set to false.
        /// </summary>
        private static List<BastilleBonusItem> GetDimmedItems(BonusGameApiPlayDto response, MiniGameClickState bonusState)
        {
            var dimmedItems = new List<BastilleBonusItem>();

            var infoType = new
            {
                selected = false,
                feature = -1,
                isCollectorMode = false,
                idCollectorItemType = -1
            };

            if (bonusState == MiniGameClickState.GameComplete)
            {
                foreach (var item in response.selectedItems)
                {
                    var itemInfo = JsonConvert.DeserializeAnonymousType(item.info.ToString(), infoType);
                    if (!itemInfo.selected)
                    {
                        dimmedItems.Add(new BastilleBonusItem(item.itemId, itemInfo.feature, false));
                    }
                }
            }
            return dimmedItems;
        }

        private static int GetTotalWinMultiplier(List<BastilleBonusCombination> combinations)
        {
            int totalMultiplier = 0;
            foreach (var combination in combinations)
            {
                if (combination.IsComplete)
                {
                    totalMultiplier += combination.Multiplier;
                }
            }
            return totalMultiplier;
        }

        /// <summary>
        /// A feature id is kept only for selected items. Unselected items get -1, so their feature
        /// stays hidden.
        /// </summary>
        private static List<BastilleBonusItem> GetActualItems(ItemDto[] responseItems)
        {
            var defValue = new
            {
                available = true,
                selected = false,
                feature = -1
            };
            var itemsList = new List<BastilleBonusItem>();
            foreach (var item in responseItems)
            {
                var itemInfo = JsonConvert.DeserializeAnonymousType(item.info.ToString(),defValue);
                int featureId = (itemInfo.selected) ? itemInfo.feature : -1;
                itemsList.Add(new BastilleBonusItem(item.itemId, featureId, itemInfo.selected));
            }
            return itemsList;
        }

        private static List<BastilleBonusCombination> GetPreviewCombinations(CombinationDto[] responseCombinations)
        {
            var combinationsList = new List<BastilleBonusCombination>();
            foreach (var combination in responseCombinations)
            {
                combinationsList.Add(GetBastilleBonusCombination(combination));
            }
            return combinationsList;
        }

        /// <summary>
        /// Keeps only the ids of matched features and sums every reward value into one multiplier.
        /// </summary>
        private static BastilleBonusCombination GetBastilleBonusCombination(CombinationDto combination)
        {
            var matchedFeatures = new List<int>();
            foreach (var feature in combination.features)
            {
                if (feature.matched)
                {
                    matchedFeatures.Add(feature.id);
                }
            }
            var multiplier = 0;
            foreach (var reward in combination.rewards)
            {
                multiplier += (int) reward.value;
            }
            return new BastilleBonusCombination(combination.combinationId, matchedFeatures.ToArray(), multiplier,
                combination.complete);
        }
    }
}
