// The trade part of a trade post: who asked, for which feature's item (and group, e.g. a card's album), under which order.
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradePayloadModel
    {
        public static readonly WallTradePayloadModel Empty =
            new WallTradePayloadModel(WallUserModel.Empty, default(GameFeature), 0, 0, string.Empty);

        public WallTradePayloadModel(WallUserModel requesterUser, GameFeature feature, long itemId, long itemGroupId, string orderId)
        {
            RequesterUser = requesterUser;
            Feature = feature;
            ItemId = itemId;
            ItemGroupId = itemGroupId;
            OrderId = orderId;
        }

        public WallUserModel RequesterUser { get; }

        public GameFeature Feature { get; }

        public long ItemId { get; }

        public long ItemGroupId { get; }

        public string OrderId { get; }
    }
}
