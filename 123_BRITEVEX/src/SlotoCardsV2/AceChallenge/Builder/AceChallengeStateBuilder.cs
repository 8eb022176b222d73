/*
 * Turns a challenge config DTO into an AceChallengeState. Each milestone DTO becomes a reward
 * model whose prize value is the sum of its prizes' amounts. The current milestone index is then
 * found from those rewards and the config's current card count, using AceProgressUtils.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.AceChallenge.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Builder
{
    public class AceChallengeStateBuilder : IAceChallengeStateBuilder
    {
        public AceChallengeState BuildState(AceChallengeDto aceChallengeConfigDto)
        {
            var totalCardAmount = aceChallengeConfigDto.milestoneConfiguration.totalCards;
            var cardAmount = aceChallengeConfigDto.milestoneConfiguration.currentCards;

            var rewards = aceChallengeConfigDto.milestoneConfiguration.milestones
                .Select(CreateReward)
                .ToArray();

            // Index of the last milestone whose card requirement is already met, or -1 if none is
            // met.
            var milestoneNumber = AceProgressUtils.MilestoneNumber(rewards, cardAmount);

            return new AceChallengeState(
                totalCardAmount, 
                cardAmount, 
                milestoneNumber, 
                rewards);
        }

        private AceMilestoneRewardModel CreateReward(AceMilestoneDto aceMilestoneDto)
        {
            return new AceMilestoneRewardModel(
                aceMilestoneDto.spins,
                aceMilestoneDto.cardsRequired, 
                aceMilestoneDto.prizes.Sum(s => s.prizeData.amount));
        }
    }
}
