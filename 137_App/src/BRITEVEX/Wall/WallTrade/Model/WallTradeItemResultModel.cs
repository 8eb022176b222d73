// The result of a sent item: the server's error code (0 on success) and the rewards the sender got; Empty while
// nothing was sent (compared by reference).
using SF.Common.Model;

namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradeItemResultModel
    {
        public static readonly WallTradeItemResultModel Empty = new WallTradeItemResultModel(0, null);

        public WallTradeItemResultModel(long errorCode, WallTradeItemRewardModel[] rewards)
        {
            ErrorCode = errorCode;
            Rewards = rewards;
        }

        public long ErrorCode { get; }

        public WallTradeItemRewardModel[] Rewards { get; }

        public bool IsWithError => ErrorCode != 0;
    }

    public class WallTradeItemRewardModel
    {
        public WallTradeItemRewardModel(SkuId skuId, long amount)
        {
            SkuId = skuId;
            Amount = amount;
        }

        public SkuId SkuId { get; }

        public long Amount { get; }
    }
}
