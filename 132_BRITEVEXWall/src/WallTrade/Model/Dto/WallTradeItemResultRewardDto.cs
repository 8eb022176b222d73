/*
 * One reward: its SKU id paired with the amount data.
 */
namespace BRITEVEX.Wall.WallTrade.Model.Dto
{
    public class WallTradeItemResultRewardDto
    {
        public long skuId;
        public WallTradeItemResultRewardDataDto data;
    }
}
