/*
 * Multiplier names passed to GetMultiplier when reading a reward's multipliers.
 */
namespace BRITEVEX.Auctions.Api.Model
{
    public class AuctionsRewardMultiplierNames
    {
        public const string TraderMultiplier = "trader-multiplier";
        public const string PromoMultiplier = "booster-multiplier";
    }
}
