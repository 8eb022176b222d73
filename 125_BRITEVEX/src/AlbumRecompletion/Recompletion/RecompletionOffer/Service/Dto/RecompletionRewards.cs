/*
 * Nested response shape, where the coin amount sits at Rewards.Coins.Amount. Either reference
 * level stays null if it is never assigned.
 */
namespace BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Service.Dto
{
    public class CoinsReward
    {
        public double Amount;
    }

    public class Rewards
    {
        public CoinsReward Coins;
    }

    public class RecompletionRewardsDto
    {
        public Rewards Rewards;
    }
}
