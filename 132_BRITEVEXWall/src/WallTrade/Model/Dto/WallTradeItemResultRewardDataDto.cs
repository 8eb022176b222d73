/*
 * Reward detail holding only the granted amount.
 */
namespace BRITEVEX.Wall.WallTrade.Model.Dto
{
    public class WallTradeItemResultRewardDataDto
    {
        public long amount;
    }
}
