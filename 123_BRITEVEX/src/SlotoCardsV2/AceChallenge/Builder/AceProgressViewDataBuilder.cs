/*
 * Builds the ace progress view data from a challenge config and the affected card states. Cards
 * flagged both new and ace are subtracted from the config's current count to get the progress
 * before this batch. A milestone counts as reached when the milestone index for the full count
 * differs from the index for that earlier count.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.AceChallenge.Service;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.AceChallenge.Service.Dto;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Builder
{
    public class AceProgressViewDataBuilder : IAceProgressViewDataBuilder
    {
        public AceProgressViewData Build(
            AceChallengeDto challengeConfig, 
            IEnumerable<CardState> cardStates, int recompletionCount)
        {
            var rewardModels = challengeConfig.milestoneConfiguration.milestones.Select(p =>
                new AceMilestoneRewardModel(
                    p.spins, 
                    p.cardsRequired, 
                    p.prizes.Sum(s => s.prizeData.amount))).ToList();

            var rarityModels = challengeConfig.aceRaritySpins.Select(p =>
                new AceRarityModel(p.spins, p.rarity));
            
            var totalCards = challengeConfig.milestoneConfiguration.totalCards;
            var currentCards = challengeConfig.milestoneConfiguration.currentCards;
            var newAceCards = cardStates.Count(p => p.IsNew && p.IsAceCard);
            
            // Example: current 12 with 3 new ace cards gives 9 real cards. With milestones at 10
            // and 20, the indexes are -1 for 9 and 0 for 12; they differ, so a milestone counts as
            // reached.
            var realAceCards = currentCards - newAceCards;
            var milestoneNumber = AceProgressUtils.MilestoneNumber(rewardModels, realAceCards);
            var isMilestonedReached = AceProgressUtils.MilestoneNumber(rewardModels, currentCards) != milestoneNumber;
            var hasNewAceCards = newAceCards != 0;
            
            var aceChallengeViewData = new AceProgressViewData(
                isMilestonedReached, 
                currentCards,
                realAceCards,
                totalCards, 
                hasNewAceCards,
                rewardModels, 
                rarityModels, 
                recompletionCount);
            
            return aceChallengeViewData;
        }
    }
}
