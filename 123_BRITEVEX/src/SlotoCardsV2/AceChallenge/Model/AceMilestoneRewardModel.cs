/*
 * Holds one milestone's reward: the presenter compares Cards with the card count, animates Spins,
 * and adds RewardCoins to the balance.
 */
namespace BRITEVEX.SlotoCardsV2.AceChallenge.Model
{
    public class AceMilestoneRewardModel
    {
        public AceMilestoneRewardModel(int spins, int cards, int rewardCoins)
        {
            RewardCoins = rewardCoins;
            Spins = spins;
            Cards = cards;
        }

        public readonly int Spins;
        public readonly int Cards;
        public readonly int RewardCoins;
    }
}
