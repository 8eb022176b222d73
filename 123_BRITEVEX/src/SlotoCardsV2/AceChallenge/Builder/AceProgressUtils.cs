/*
 * Computes milestone position and fractional progress from a list of reward models.
 * MilestoneNumber and Milestone pick the last reward whose Cards is at or below the card count.
 * CalculateProgress adds the fraction made toward the next milestone, taken from
 * ProgressInCurrentMilestone, to the number of milestones passed, then divides by the milestone
 * count.
 */
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Builder
{
    public static class AceProgressUtils
    {
        public static int MilestoneNumber(
            IEnumerable<AceMilestoneRewardModel> rewards,
            int cards)
        {
            var listRewards = rewards.ToList();
            // LastOrDefault picks the highest milestone already met: with Cards 10, 20, 30 and 25
            // cards, the match is the 20 entry at index 1.
            var milestone = listRewards.LastOrDefault(p => p.Cards <= cards);
            
            if (milestone == null)
                return -1;
            
            return listRewards.IndexOf(milestone);
        }

        public static AceMilestoneRewardModel Milestone(
            IEnumerable<AceMilestoneRewardModel> rewards,
            int cards)
        {
            return rewards.ToList().LastOrDefault(p => p.Cards <= cards);
        }

        public static float CalculateProgress(int cardsAmount, AceProgressViewData viewData)
        {
            var result = 0;
            var percentBeforeCurrentMilestone = ProgressInCurrentMilestone(cardsAmount, viewData);

            var milestone = Milestone(viewData.RewardModels, cardsAmount);

            if (milestone != null)
            {
                // Adding one turns the index into the number of milestones passed; with none
                // passed, result stays 0.
                result = viewData.RewardModels.IndexOf(milestone) + 1;
            }

            // Example: milestones at 10, 20, 30 and 15 cards give (1 + 0.5) / 3 = 0.5. The sum is
            // float because the partial progress is float.
            return (result + percentBeforeCurrentMilestone) / viewData.RewardModels.Count();
        }

        public static float ProgressInCurrentMilestone(int cardsAmount, AceProgressViewData viewData)
        {
            if (cardsAmount == 0)
            {
                return 0;
            }

            // At or past the last milestone there is no next one, so the partial part is 0 and
            // CalculateProgress reaches count / count = 1.
            if (viewData.RewardModels.Last().Cards <= cardsAmount)
            {
                return 0;
            }

            var milestone = Milestone(viewData.RewardModels, cardsAmount);

            if (milestone == null)
            {
                var first = viewData.RewardModels.First();
                // Below the first milestone, progress is measured from zero cards: 5 of 10 gives
                // 0.5.
                return (float)cardsAmount / first.Cards;
            }

            var index = viewData.RewardModels.IndexOf(milestone);
            // index + 1 exists here because the at-or-past-last case has already returned.
            var next = viewData.RewardModels.ElementAt(index + 1);
            return (float)(cardsAmount - milestone.Cards) / (next.Cards - milestone.Cards);
        }
    }
}
