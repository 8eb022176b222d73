/*
 * Converts the server's preview and play responses into the start and click models used by the
 * action builder and the input processor. BuildStartDto must run before any BuildClickDto. It
 * reads the milestone and collected count from the additional info JSON, stores the milestone in
 * _roundIndex, which GetItems stamps on every PlayItem, and seeds _playedItems with the items
 * already selected. Each BuildClickDto then appends the chosen item to the same list, and the list
 * is passed into every model. All JSON fields are read with DeserializeAnonymousType, where the
 * anonymous template only fixes the field names and types.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.PickWildIconBonus.BonusGameContainer.Models;

#endregion

namespace BRITEVEX.PickWildIconBonus.BonusGameContainer
{
    public class CalaveraMilestoneBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, CalaveraMilestoneStartModel, CalaveraMilestoneClickModel>
    {
        private readonly object _additionalInfo;
        /// <summary>
        /// This list accumulates every pick of the bonus, both restored and clicked.
        /// GetReplaceIconsInfo walks it in full.
        /// </summary>
        private readonly List<PlayItem> _playedItems;
        private int _roundIndex;

        public CalaveraMilestoneBonusDataBuilder(object additionalInfo)
        {
            _additionalInfo = additionalInfo;
            _playedItems = new List<PlayItem>();
        }

        public CalaveraMilestoneClickModel BuildClickDto(BonusGameApiPlayDto response, CalaveraMilestoneStartModel startDto)
        {
            var state = response.gameOver ? MiniGameClickState.Completed : MiniGameClickState.Selected;
            var dimmItems = new List<PlayItem>();
            var replaceIconsInfo = new Dictionary<int, int>();

            // An empty selectedItems array throws ArgumentException. If no item is marked
            // selected, First throws instead.
            var items = GetItems(response.selectedItems);
            if (items.Count == 0) throw new ArgumentException("BonusGame not valid response for pick item");

            var choseItem = items.First(item => item.Selected);

            // The index is the count before adding, so it is 0 for the first click after an intro
            // and 2 after a restore with two earlier picks. The action builder uses it as the top
            // slot number.
            var itemIndex = _playedItems.Count;
            _playedItems.Add(choseItem);

            var combination = GetCombinationByFeature(choseItem.Feature, response.combinations);
            // The lookup matches a combination whose first feature id equals the item's Feature,
            // so IconIndex always ends up equal to Feature. GetCombinationByFeature throws if no
            // complete combination matches.
            choseItem.IconIndex = combination.features[0].id;
            var jsonInfo = new {picksLeft = -1};
            var responseInfo = JsonConvert.DeserializeAnonymousType(response.info.ToString(), jsonInfo);

            // Only on game over are the unselected items of this response dimmed and the
            // replacement map built.
            if (state == MiniGameClickState.Completed)
            {
                dimmItems.AddRange(items.Where(item => !item.Selected));
                replaceIconsInfo = GetReplaceIconsInfo(response.combinations);
            }
            return new CalaveraMilestoneClickModel(choseItem,
                                                   itemIndex,
                                                   responseInfo.picksLeft,
                                                   _playedItems,
                                                   dimmItems,
                                                   replaceIconsInfo,
                                                   state);
        }

        public CalaveraMilestoneStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var resultAdditionalInfo = new {milestone = -1, collectedItems = -1.0d};
            var resultInfo = new {picksLeft = -1, items = -1};

            // A null additional info throws NullReferenceException at the ToString call.
            var additionalInfo = JsonConvert.DeserializeAnonymousType(_additionalInfo.ToString(), resultAdditionalInfo);
            // _roundIndex has to be set before GetItems runs, because every item built there takes
            // its round from this field.
            _roundIndex = additionalInfo.milestone;
            var wildCollectedCount = additionalInfo.collectedItems;

            var items = GetItems(response.items);
            _playedItems.AddRange(items.Where(item => item.Selected));
            var responseInfo = JsonConvert.DeserializeAnonymousType(response.info.ToString(), resultInfo);
            // With no earlier selections the start is an intro, and with any selections it is a
            // restore.
            var state = _playedItems.Count == 0 ? MiniGameStartState.Intro : MiniGameStartState.Restore;
            // collectedItems is parsed as a double and truncated by the cast, so 4.7 becomes 4.
            return new CalaveraMilestoneStartModel(_roundIndex, (int)wildCollectedCount, _playedItems, responseInfo.picksLeft, state);
        }

        /// <summary>
        /// Each played item contributes one from-to pair read from its combination's info JSON. A
        /// duplicate from key is overwritten, so the later pick wins.
        /// </summary>
        private Dictionary<int, int> GetReplaceIconsInfo(CombinationDto[] responseCombinations)
        {
            var result = new Dictionary<int, int>();
            foreach (var playedItem in _playedItems)
            {
                var combination = GetCombinationByFeature(playedItem.Feature, responseCombinations);
                var response = new {from = -1, to = -1};
                var responseInfo = JsonConvert.DeserializeAnonymousType(combination.info.ToString(), response);
                result[responseInfo.from] = responseInfo.to;
            }
            return result;
        }

        private static CombinationDto GetCombinationByFeature(int pickedItemFeature, CombinationDto[] combinations)
        {
            return combinations.First(c => c.complete && c.features[0].id == pickedItemFeature);
        }

        private List<PlayItem> GetItems(ItemDto[] responseItems)
        {
            var result = new List<PlayItem>();
            foreach (var item in responseItems)
            {
                var info = new {selected = false, feature = -1};
                var responseInfo = JsonConvert.DeserializeAnonymousType(item.info.ToString(), info);
                // Every item is tagged with the current _roundIndex, and its selection flag and
                // feature are read from the item's info JSON.
                result.Add(new PlayItem(item.itemId, _roundIndex, responseInfo.feature, -1, responseInfo.selected));
            }
            return result;
        }
    }
}
