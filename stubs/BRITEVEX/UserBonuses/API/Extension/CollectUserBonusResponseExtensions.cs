// Stand-in for the framework's collect-answer helpers (BRITEVEX.UserBonuses.API.Extension): the coins a collect (or a
// waiting bonus) gives.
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

        /// <summary>The coins a waiting bonus gives: the sum of its coin units' amounts.</summary>
        public static double GetCoinRewardAmount(this UserBonus bonus) =>
            (bonus.SkuUnits ?? new BRITEVEX.UserBonuses.API.Model.Dto.UserBonusSkuUnitDto[0])
                .Where(u => u != null && u.skuId == SkuId.Coins)
                .Sum(u => u.skuData?.amount ?? 0);
    }
}
