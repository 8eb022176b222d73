/*
 * Plain data for an ask request: item id, amount and timestamp.
 */
namespace BRITEVEX.Wall.WallTrade.Model.Ask.Dto
{
    public class WallTradeFeatureAskRequestDto
    {
        public int itemId;
        public long amount;
        public long timestampMs;
    }
}
