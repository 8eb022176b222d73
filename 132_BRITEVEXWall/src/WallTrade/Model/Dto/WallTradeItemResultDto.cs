/*
 * Trade result payload: the list of rewards granted.
 */
namespace BRITEVEX.Wall.WallTrade.Model.Dto
{
    public class WallTradeItemResultDto
    {
        public WallTradeItemResultRewardDto[] rewards;
    }
}
