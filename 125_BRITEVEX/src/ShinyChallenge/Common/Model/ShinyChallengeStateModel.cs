/*
 * Immutable challenge state built by the storage mutator: required card count, collected card ids,
 * rewards and a single extra-card reward. From that path, CollectedCardIds is never null, while
 * Rewards and ExtraCardReward may be null.
 */
namespace BRITEVEX.ShinyChallenge.Common.Model
{
    internal class ShinyChallengeStateModel
    {
        public ShinyChallengeStateModel(int requiredCardsAmount, int[] collectedCardIds, ShinyChallengeReward[] rewards, ShinyChallengeReward extraCardReward) {
            RequiredCardsAmount = requiredCardsAmount;
            CollectedCardIds = collectedCardIds;
            Rewards = rewards;
            ExtraCardReward = extraCardReward;
        }

        public int RequiredCardsAmount { get; }
        public int[] CollectedCardIds { get; }
        public ShinyChallengeReward[] Rewards { get; }
        public ShinyChallengeReward ExtraCardReward { get; }
    }
}
