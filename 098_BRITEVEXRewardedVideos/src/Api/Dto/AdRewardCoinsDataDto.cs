/*
 * Reward payload for the Coins sku, holding the coin amount as a double.
 */
namespace BRITEVEX.RewardedVideos.Api.Dto
{
    public class AdRewardCoinsDataDto : AdRewardSkuDataDto
    {
        public double amount;
    }
}
