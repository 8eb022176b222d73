/*
 * Sums the amounts of all rewards that have a given SKU, and returns 0 for a null or empty array.
 * For example, coin rewards of 100 and 250 plus one XP reward give 350 for SkuId.Coins.
 */
using SF.Common.Model;
using BRITEVEX.UserInfo.Api.Dto;

namespace BRITEVEX.UserInfo.Extension
{
    public static class UserLevelInfoExtensions
    {
        public static double GetRewardAmount(this UserLevelRewardDto[] rewardDtos, SkuId skuId)
        {
            double amount = 0;
            if ((rewardDtos != null) && (rewardDtos.Length > 0))
            {
                foreach (var level in rewardDtos)
                {
                    if (level.skuId == skuId)
                    {
                        amount += level.skuData.amount;
                    }
                }
            }
            return amount;
        }
    }
}
