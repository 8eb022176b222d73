/*
 * Turns bonus game server responses into the start and click models the pick game uses, and keeps
 * the history of picks needed to resolve the win. BuildStartDto runs on the preview response and
 * seeds the played list with any items already picked. Each later BuildClickDto adds the newly
 * selected item. When a response reports game over, the jackpot amounts are parsed from the
 * response info and the completed combination picks the win amount. The played items are then
 * split into winning and not-winning groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MatchThreeRapidChili.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MatchThreeRapidChili.BonusGameContainer
{
    public class RapidChiliBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, RapidChiliStartModel, RapidChiliClickModel>
    {
        private readonly List<RapidChiliJackpotItem> _playedItems;
        private readonly BonusGameData _bonusGameData;
        /// <summary>
        /// Jackpot amount keyed by combination id, filled by ParseInfo only on the final click.
        /// </summary>
        private readonly Dictionary<int, double> _jpData = new Dictionary<int, double>();

        public RapidChiliBonusDataBuilder(BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
            _playedItems = new List<RapidChiliJackpotItem>();
        }

        public RapidChiliClickModel BuildClickDto(BonusGameApiPlayDto response, RapidChiliStartModel startDto)
        {
            var clickState = response.gameOver ? MiniGameClickState.EndOfClicking : MiniGameClickState.ReadyForNextClicking;

            BonusGameWinDataDto winData = null;
            var winItems = new List<RapidChiliJackpotItem>();
            var finishedItems = new List<RapidChiliJackpotItem>();
            var notClickedItems = new List<RapidChiliJackpotItem>();

            var items = GetRapidChiliJackpotItems(response.selectedItems);

            if (items.Count == 0)
            {
                throw new ArgumentException("BonusGame not valid response for pick item");
            }

            // First throws if no item in the response is flagged selected; the selected item is
            // recorded as played before the end check, so the last pick counts toward the win.
            var selectedItem = items.First(item => item.Selected);
            _playedItems.Add(selectedItem);

            if (clickState == MiniGameClickState.EndOfClicking)
            {
                ParseInfo(response.info);
                var completeCombination = response.combinations.First(comb => comb.complete);
                // Throws KeyNotFoundException when the info holds no amount for the completed
                // combination's id.
                var expectedWin = _jpData[completeCombination.combinationId];

                winData = new BonusGameWinDataDto(_bonusGameData, expectedWin);
                // Win items are the played items whose jackpot index equals the completed
                // combination id; removing them leaves in _playedItems the picks that did not win,
                // which are reported as notClickedItems.
                winItems.AddRange(_playedItems.Where(item => item.JackpotTypeIndex == completeCombination.combinationId));
                finishedItems.AddRange(items.Where(item => !item.Selected));
                _playedItems.RemoveAll(item => winItems.Contains(item));

                notClickedItems.AddRange(_playedItems);
            }

            return new RapidChiliClickModel(clickState, selectedItem, winItems, finishedItems, notClickedItems, winData);
        }

        public RapidChiliStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var items = GetRapidChiliJackpotItems(response.items);

            var pickedItems = new List<RapidChiliJackpotItem>();
            pickedItems.AddRange(items.Where(item => item.Selected));

            // Any item already selected in the preview means a resumed game, so it continues
            // instead of starting fresh.
            var startState = pickedItems.Count == 0 ? MiniGameStartState.MinigameShouldStart : MiniGameStartState.MinigameShouldContinue;

            _playedItems.AddRange(pickedItems);

            return new RapidChiliStartModel(startState, pickedItems, new BonusGameInfoData(_bonusGameData));
        }

        private void ParseInfo(object info)
        {
            string resultString = info.ToString();

            resultString = resultString.Replace("}", string.Empty)
                                       .Replace("{", string.Empty)
                                       .Replace('\'', '"');
            var jackpots = resultString.Split(',');

            foreach (string jackpot in jackpots)
            {
                string[] keyValue = jackpot.Split(':');
                // For info such as {'jp_3': 250.75, 'jp_7': 1000.0}, the braces are removed and
                // single quotes become double ones. Each comma piece is split on the colon, and
                // the text between the first pair of quotes loses its non-digits. Key 3 gets 250
                // because only the part before the dot is parsed. A failed parse leaves 0, and Add
                // throws on a key already present.
                int key = int.Parse(new Regex("\\D").Replace(keyValue[0].Split('"')[1], string.Empty));
                double.TryParse(keyValue[1].Split('.')[0], out double value);
                _jpData.Add(key, value);
            }
        }

        private static List<RapidChiliJackpotItem> GetRapidChiliJackpotItems(ItemDto[] responseItems)
        {
            var items = new List<RapidChiliJackpotItem>();

            foreach (var item in responseItems)
            {
                // Missing fields fall back to the template defaults: feature (the jackpot index) -1, selected false.
                var info = JsonConvert.DeserializeAnonymousType(item.info.ToString(), new {feature = -1, selected = false});
                items.Add(new RapidChiliJackpotItem(item.itemId, info.feature, info.selected));
            }

            return items;
        }
    }
}
