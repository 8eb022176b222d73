/*
 * Turns the bonus server's preview and play responses into the start and click models.
 * BuildStartDto must run first: it reads the seed as the average bet, plus the round id, picks
 * left and accumulated rewards from the preview's JSON info. It also caches the bet and the
 * feature items built from the items and combinations. BuildClickDto reuses that cache, adds the
 * picked item's multiplier to the start model's total in place, and prices the win from it.
 */
using System.Linq;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.NotreDameBonus.BonusGameContainer.Models;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;

namespace BRITEVEX.NotreDameBonus.BonusGameContainer
{
    public class NotreDameBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, NotreDameBonusStartModel, NotreDameBonusClickModel>
    {
        private readonly bool _isTicketGame;
        private double _averageBet;
        private NotreDameFeatureItem[] _featureItems;
        private BonusGameData _bonusGameData;

        /// <summary>
        /// additionalInfo is read as JSON with a boolean ticket field; when it is null, or the
        /// field is absent, this is not a ticket game.
        /// </summary>
        public NotreDameBonusDataBuilder(BonusGameData bonusGameData, object additionalInfo)
        {
            if (additionalInfo != null)
            {
                var ticketInfo = new {ticket = false};
                ticketInfo = JsonConvert.DeserializeAnonymousType(additionalInfo.ToString(), ticketInfo);
                _isTicketGame = ticketInfo.ticket;
            }
            
            _bonusGameData = bonusGameData;
        }

        public NotreDameBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var info = new { seed=0d,roundId=0,picksLeft=0,accumulatedRewards = new RewardDto[0] };
            info = JsonConvert.DeserializeAnonymousType(response.info.ToString(), info);
            _averageBet = info.seed;
            var roundId = info.roundId;
            var picksLeft = info.picksLeft;
            var totalMultiplier = GetTotalMultiplier(info.accumulatedRewards);
            _featureItems = GetFeatureItems(response.items, response.combinations);
            // A positive roundId resumes a round already under way: for example, roundId 5 gives
            // GAME_IN_PROGRESS, while 0 gives NOT_INITIALIZED.
            return new NotreDameBonusStartModel(roundId > 0 ? MiniGameStartState.GAME_IN_PROGRESS : MiniGameStartState.NOT_INITIALIZED,
                _averageBet, picksLeft, totalMultiplier, _featureItems, _bonusGameData.LaunchMode != BonusLaunchModes.SlotLaunch);
        }

        public NotreDameBonusClickModel BuildClickDto(BonusGameApiPlayDto response, NotreDameBonusStartModel startDto)
        {
            var state = response.gameOver ? MiniGameClickState.LAST_CLICK: MiniGameClickState.CLICK_ACCEPTED;
            var info = new { picksLeft = 0 };
            info = JsonConvert.DeserializeAnonymousType(response.info.ToString(), info);
            var selectedItemId = GetSelectedItemId(response);
            // Changing startDto carries the total across clicks. For example, with an average bet
            // of 2 and a total of 1.5, picking an item with multiplier 0.5 gives a total of 2 and
            // a win of 4. The selected id must index the array cached by BuildStartDto.
            startDto.TotalMultiplier += _featureItems[selectedItemId].Multiplier;
            var winData = new BonusGameWinDataDto(_bonusGameData, startDto.TotalMultiplier * _averageBet);
            return new NotreDameBonusClickModel(state, _averageBet, info.picksLeft, startDto.TotalMultiplier, _featureItems, selectedItemId, winData, _bonusGameData.LaunchMode, _isTicketGame);
        }

        /// <summary>
        /// Returns the itemId of the last entry whose info has selected set to true; with none
        /// selected, or an empty list, the result is 0, so item 0 is credited.
        /// </summary>
        private static int GetSelectedItemId(BonusGameApiPlayDto response)
        {
            var selectedItemId = 0;
            foreach (var item in response.selectedItems)
            {
                var selectedInfo = new {selected = false};
                selectedInfo = JsonConvert.DeserializeAnonymousType(item.info.ToString(), selectedInfo);

                if (selectedInfo.selected)
                {
                    selectedItemId = item.itemId;
                }
            }
            return selectedItemId;
        }

        /// <summary>
        /// Sums only COINS_MULTIPLIER rewards, and null or empty input gives 0. For example,
        /// multipliers 1.5 and 0.5 plus an EXTRA_PICKS reward of 2 give 2.0.
        /// </summary>
        private static double GetTotalMultiplier(RewardDto[] rewards)
        {
            var totalMultiplier = 0.0;
            if (rewards != null)
            {
                totalMultiplier = rewards.Where(r=>r.type == NotreDameBonusConstants.CoinsMultiplierReward).Sum(r=>r.value);
            }
            return totalMultiplier;
        }

        private static NotreDameFeatureItem[] GetFeatureItems(ItemDto[] items, CombinationDto[] combinations)
        {
            // Items are stored by their itemId, so the ids must be distinct and lie in
            // 0..items.Length-1. A larger id throws IndexOutOfRangeException, and a repeated id
            // leaves another slot null.
            var featureItems = new NotreDameFeatureItem[items.Length];

            foreach (var item in items)
            {
                var featureInfo = new {feature = -1};
                featureInfo = JsonConvert.DeserializeAnonymousType(item.info.ToString(), featureInfo);
                var itemFeature = featureInfo.feature;
                var itemFeatureCombination = GetFeatureCombination(combinations, itemFeature);

                // First throws InvalidOperationException when the combination has no
                // COINS_MULTIPLIER reward, so every feature needs one; extra picks are optional
                // and default to 0.
                var itemMultiplier = itemFeatureCombination.rewards.First(r=> r.type == NotreDameBonusConstants.CoinsMultiplierReward).value;

                var reward = itemFeatureCombination.rewards.FirstOrDefault(r => r.type == NotreDameBonusConstants.ExtraPicksReward);
                var itemExtraPicks = 0;
                if (reward != null)
                {
                    // The cast truncates toward zero, so a value of 2.7 becomes 2.
                    itemExtraPicks = (int)reward.value;
                }

                var featureItem = new NotreDameFeatureItem(item.itemId, itemFeature, itemMultiplier, itemExtraPicks);
                featureItems[item.itemId] = featureItem;
            }

            return featureItems;
        }

        private static CombinationDto GetFeatureCombination(CombinationDto[] combinations, int featureId)
        {
            // Scans every combination and keeps the last one whose info featureId equals the
            // item's feature; if none matches, the default-constructed CombinationDto is returned.
            var result = new CombinationDto();
            foreach (var combination in combinations)
            {
                var featureInfo = new {featureId = -1};
                featureInfo = JsonConvert.DeserializeAnonymousType(combination.info.ToString(), featureInfo);
                if (featureInfo.featureId == featureId)
                {
                    result = combination;
                }
            }
            return result;
        }
    }
}
