/*
 * Parses the bonus game server's preview and play responses into the start and click models that
 * the action builder animates, reading each item's JSON info into anonymous types. BuildStartDto
 * must run first: it fills the feature item list and average bet that BuildClickDto reads and
 * updates. Both builders derive the current line the same way, keeping lineId or adding one
 * depending on the multiplier and selection state. The ticket flag comes once from the
 * constructor's additional info and is passed on to every click model.
 */
namespace BRITEVEX.LondonBonus.BonusGameContainer.Builders
{
    using System.Collections.Generic;
    using System.Linq;
    using global::BonusGame.Api.Model.Dto.V1;
    using Newtonsoft.Json;
    using SF.Common.Utils;
    using BRITEVEX.BonusGame.Common;
    using BRITEVEX.LondonBonus.BonusGameContainer.Models;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;

    /// <summary>
    /// London bonus data builder.
    /// </summary>
    public class LondonBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, LondonBonusStartModel, LondonBonusClickModel>
    {
        /// <summary>
        /// Bonus game data.
        /// </summary>
        private readonly global::BonusGame.Api.Model.Dto.BonusGameData _bonusGameData;

        /// <summary>
        /// Is it a ticket game?
        /// </summary>
        private readonly bool _isTicketGame;

        /// <summary>
        /// Average bonus bet value.
        /// </summary>
        private double _averageBet;
        
        /// <summary>
        /// Collection of feature items.
        /// </summary>
        private List<LondonBonusFeatureItem> _featureItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="LondonBonusDataBuilder"/> class.
        /// </summary>
        /// <param name="bonusGameData">Bonus game data.</param>
        /// <param name="additionalInfo">Additional info.</param>
        public LondonBonusDataBuilder(global::BonusGame.Api.Model.Dto.BonusGameData bonusGameData, object additionalInfo)
        {
            _bonusGameData = bonusGameData;
            // Without additional info the ticket flag stays false.
            if (additionalInfo != null)
            {
                var additionalInfoAnonymous = new { ticket = false };
                // The info object's string form is parsed as JSON, and only its "ticket" field is
                // read.
                var infoObject = JsonConvert.DeserializeAnonymousType(additionalInfo.ToString(), additionalInfoAnonymous);
                _isTicketGame = infoObject.ticket;
            }
        }

        /// <summary>
        /// Instantiate start bonus game model.
        /// </summary>
        /// <param name="response">BonusGameApiPreviewDto instance.</param>
        /// <returns>The instance of <see cref="LondonBonusStartModel" /> class.</returns>
        public LondonBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // Template for DeserializeAnonymousType; only its shape matters, as it names the JSON
            // fields to read under simpleValues and seed.
            var infoObject = new
                                 {
                                     simpleValues = new
                                     {
                                        winMultiplier = 0.0,
                                        selectedDiceId = -1,
                                        lineId = -1,
                                        attempts = -1
                                     },
                                     seed = 0.0
                                 };
            
            var stateObject = JsonConvert.DeserializeAnonymousType(response.info.ToString(), infoObject);
            
            // Zero attempts selects the starter-pick state; any other value, including -1, does
            // not.
            var state = stateObject.simpleValues.attempts == 0 ? MiniGameStartState.WithStarterPick : MiniGameStartState.WithoutStarterPick;
            // A dice picked while the multiplier is still near zero counts as a pick on the
            // current line.
            var isSelected = stateObject.simpleValues.winMultiplier.IsInsignificant(0.01) && stateObject.simpleValues.selectedDiceId >= 0;
            var isAttemptMade = stateObject.simpleValues.attempts > 0;
            
            // Stored for BuildClickDto, which finds the picked item in this list and marks it as
            // selected.
            this._featureItems = GetFeatureItems(response);
            // The seed field supplies the average bet, and BuildClickDto later passes it on in
            // each click model.
            this._averageBet = stateObject.seed;

            // If nothing is pending on the saved line, play moves to the next one: lineId 0 with
            // no pick and no attempts gives 1, while a pick or an attempt keeps 0.
            var lineId = isSelected || isAttemptMade ? stateObject.simpleValues.lineId : stateObject.simpleValues.lineId + 1;
            // The items of the current line's group become the dimmed items that the restore flow
            // shows in intro.
            var dimmedItems = this._featureItems.Where(x => x.GroupId == lineId).ToList();
            
            return new LondonBonusStartModel(state, this._averageBet, this._featureItems, dimmedItems, stateObject.simpleValues.winMultiplier, lineId, stateObject.simpleValues.attempts, this._bonusGameData.LaunchMode);
        }

        /// <summary>
        /// Instantiate click bonus game model.
        /// </summary>
        /// <param name="response">BonusGameApiPlayDto instance.</param>
        /// <param name="startDto">LondonBonusStartModel instance.</param>
        /// <returns>The instance of <see cref="LondonBonusClickModel" /> class.</returns>
        public LondonBonusClickModel BuildClickDto(BonusGameApiPlayDto response, LondonBonusStartModel startDto)
        {
            // The response's gameOver flag alone decides between the game-over and in-game click
            // states.
            var state = response.gameOver ? MiniGameClickState.GameOver : MiniGameClickState.InGame;
            
            var infoObject = new
            {
                simpleValues = new {
                    winMultiplier = 0.0,
                    selectedDiceId = -1,
                    lineId = -1,
                    attempts = -1 
                }
            };

            var stateObject = JsonConvert.DeserializeAnonymousType(response.info.ToString(), infoObject);
            // The picked item is the one whose info has selected set to true; its own info
            // supplies the revealed feature.
            var selectedItemDto = GetSelectedItem(response);
            
            var selectedItemInfo = new { feature = -1 };
            var selectedItemObject = JsonConvert.DeserializeAnonymousType(selectedItemDto.info.ToString(), selectedItemInfo);
            // Finds the picked item in the stored list, so BuildStartDto must have filled
            // _featureItems first.
            var selectedItem = this._featureItems.Find(item => item.Id == selectedItemDto.itemId);
            selectedItem.Id = selectedItemDto.itemId;
            selectedItem.FeatureId = selectedItemObject.feature;
            selectedItem.Selected = true;

            // The win is the multiplier times the start model's average bet, for example 2.5 ×
            // 1000 = 2500.
            var winData = new BonusGameWinDataDto(this._bonusGameData, stateObject.simpleValues.winMultiplier * startDto.AverageBet);
            // combinations is indexed by item id, the same lookup GetFeatureItems uses for
            // rewards.
            var completed = response.combinations[selectedItem.Id].complete;
            // Same rule as isSelected in BuildStartDto: a pick with a near-zero multiplier keeps
            // the line id, and otherwise it moves up by one.
            var isAttemptMade = stateObject.simpleValues.winMultiplier.IsInsignificant(0.01) && stateObject.simpleValues.selectedDiceId >= 0;
            
            return new LondonBonusClickModel(
                state,
                this._averageBet,
                this._featureItems,
                winData,
                selectedItem,
                GetDimmedItems(response),
                stateObject.simpleValues.winMultiplier,
                this._bonusGameData.LaunchMode,
                isAttemptMade ? stateObject.simpleValues.lineId : stateObject.simpleValues.lineId + 1,
                stateObject.simpleValues.attempts,
                completed,
                this._isTicketGame);
        }

        /// <summary>
        /// Get selected item.
        /// </summary>
        /// <param name="response">BonusGameApiPlayDto instance.</param>
        /// <returns>ItemDto instance.</returns>
        private static ItemDto GetSelectedItem(BonusGameApiPlayDto response)
        {
            var anonymousType = new { selected = false, feature = -1 };
            // Starts from the first entry, so at least one selected item is required; the last
            // entry whose info has selected set replaces it.
            var selectedItem = response.selectedItems[0];
            foreach (var item in response.selectedItems)
            {
                var infoObject = JsonConvert.DeserializeAnonymousType(item.info.ToString(), anonymousType);
                if (infoObject.selected) 
                {
                    selectedItem = item;
                }
            }

            return selectedItem;
        }
        
        /// <summary>
        /// Get dimmed items list.
        /// </summary>
        /// <param name="response">Instance of <see cref="BonusGameApiPlayDto" />.</param>
        /// <returns>Dimmed items list.</returns>
        private static List<LondonBonusFeatureItem> GetDimmedItems(BonusGameApiPlayDto response)
        {
            // Every entry not marked as selected is dimmed; its reward is set to -1 and its
            // feature and group come from its info.
            var res = new List<LondonBonusFeatureItem>();
            foreach (var item in response.selectedItems)
            {
                var infoObject = JsonConvert.DeserializeAnonymousType(item.info.ToString(), new { selected = false, feature = -1, groupId = -1 });
                if (!infoObject.selected) 
                {
                    res.Add(new LondonBonusFeatureItem(item.itemId, infoObject.feature, -1, false, infoObject.groupId));
                }
            }

            return res;
        }

        /// <summary>
        /// Get feature items list.
        /// </summary>
        /// <param name="response">Instance of <see cref="BonusGameApiPreviewDto" />.</param>
        /// <returns>Collection of feature items.</returns>
        private static List<LondonBonusFeatureItem> GetFeatureItems(BonusGameApiPreviewDto response)
        {
            // Builds one item per preview entry, taking the reward from the first reward of that
            // item's combination.
            var res = new List<LondonBonusFeatureItem>();
            foreach (var item in response.items)
            {
                var itemInfo = JsonConvert.DeserializeAnonymousType(item.info.ToString(), new { selected = false, feature = -1, groupId = -1 });
                // The selected flag and group id come from the item's JSON info; GroupId is the
                // line the item belongs to.
                res.Add(new LondonBonusFeatureItem(item.itemId, itemInfo.feature, response.combinations[item.itemId].rewards[0].value, itemInfo.selected, itemInfo.groupId));
            }

            return res;
        }
    }
}
