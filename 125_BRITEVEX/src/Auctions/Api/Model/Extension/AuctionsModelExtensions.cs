/*
 * Queries over reward arrays: summing coin amounts, detecting other SKUs, and reading a named
 * multiplier with a neutral default.
 */
using System.Linq;
using SF.Common.Model;
using SF.Common.Utils;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.Auctions.Api.Model.Extension
{
    public static class AuctionsModelExtensions
    {
        public static double GetCoinsAmount(this AuctionsRewardModel[] rewards)
        {
            var result = 0d;
            // Only rewards with SkuId 0 add their amount; an empty array or no match gives 0.
            rewards.Where(r => r.SkuId == 0).Each(r => result += r.SkuData.amount);
            return result;
        }

        public static bool HasExtraSku(this AuctionsRewardModel[] rewards)
        {
            // True when any reward has a SkuId other than 0 and 200015.
            return rewards.Any(r => r.SkuId != 0 && r.SkuId != (SkuId)200015);
        }
    }

    public static class AuctionsRewardModelExtensions
    {
        public static float GetMultiplier(this AuctionsRewardMultiplierModel[] multipliers, string multiplierName)
        {
            var multiplier = multipliers.FirstOrDefault(m => m.Name == multiplierName);
            // A missing name returns 1.0, which leaves a product unchanged; if names repeat, the
            // first match wins.
            return multiplier != null ? multiplier.Value : 1.0f;
        }
    }
}
