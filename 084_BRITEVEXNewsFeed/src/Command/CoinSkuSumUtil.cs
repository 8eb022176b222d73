/*
 * Totals the Amount of each SKU entry whose SkuId is the coins id, so coins 100 and 50 plus
 * another SKU give 150; an empty array gives 0.
 */
using SF.Common.Model;
using BRITEVEX.RegularBonus.API.Model;

namespace BRITEVEX.NewsFeed.Command
{
    public static class CoinSkuSumUtil
    {
        public static double GetCoinRewardAmount(this RegularBonusSkuModel[] skuUnits)
        {
            var coinSum = 0.0;
            
            foreach (var unit in skuUnits)
            {
                if (unit.SkuId == IdConstants.SkuIdCoins)
                    coinSum += unit.SkuData.Amount;
            }
            
            return coinSum;
        }
    }
}
