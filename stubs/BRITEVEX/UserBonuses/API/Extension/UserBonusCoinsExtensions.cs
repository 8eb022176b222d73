// Stand-in for the framework's bonus helpers (BRITEVEX.UserBonuses.API.Extension): the coins a bonus holds.
using System.Linq;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using SF.Common.Model;

namespace BRITEVEX.UserBonuses.API.Extension
{
    public static class UserBonusCoinsExtensions
    {
        /// <summary>The sum of the bonus's coin units' amounts.</summary>
        public static double GetCoinRewardAmount(this UserBonus bonus) =>
            (bonus.SkuUnits ?? new Model.Dto.UserBonusSkuUnitDto[0])
                .Where(u => u != null && u.skuId == SkuId.Coins)
                .Sum(u => u.skuData?.amount ?? 0);
    }
}
