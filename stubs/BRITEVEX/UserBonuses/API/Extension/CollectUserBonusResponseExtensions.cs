// Stand-in for the framework's collect-answer helpers (BRITEVEX.UserBonuses.API.Extension).
using System.Linq;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using SF.Common.Model;

namespace BRITEVEX.UserBonuses.API.Extension
{
    public static class CollectUserBonusResponseExtensions
    {
        /// <summary>The coins the collect granted: the sum of its coin units' amounts.</summary>
        public static double GetCoinRewardAmount(this CollectUserBonusResponse response) =>
            (response.SkuUnitResults ?? new UserBonusSkuUnitResultModel[0])
                .Where(r => r?.SkuUnit != null && r.SkuUnit.skuId == SkuId.Coins)
                .Sum(r => r.SkuUnit.skuData?.amount ?? 0);
    }
}
