/*
 * Extends the base trade payload with a client-side expiration time and an order id; the
 * constructor copies requester, feature, item and group from an existing WallTradePayloadModel.
 * Empty wraps the base Empty with zero expiration and an empty order id.
 */
using SF.Common.Model;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradeRequestPayloadModel : WallTradePayloadModel
    {
        public long ClientExpirationTimestampMs { get; }
        
        public WallTradeRequestPayloadModel(WallTradePayloadModel tradePayloadModel, long clientExpirationTimestampMs,
            string orderId) : base (tradePayloadModel.RequesterUser, tradePayloadModel.Feature, tradePayloadModel.ItemId, tradePayloadModel.ItemGroupId, 
            orderId)
        {
            ClientExpirationTimestampMs = clientExpirationTimestampMs;
        }
        
        public new static readonly WallTradeRequestPayloadModel Empty = 
            new WallTradeRequestPayloadModel(WallTradePayloadModel.Empty, 0, string.Empty);
    }
}
