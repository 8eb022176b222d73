/*
 * Wall message model for a trade status change: keeps the trade payload, the resolved display text
 * and the item name alongside the base message fields. All three are read-only after construction.
 */
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model;

namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradeStatusModel : WallMessageModel
    {
        public WallTradePayloadModel Payload { get; }
        public string MessageText { get; }
        public string ItemName { get; }
        
        public WallTradeStatusModel(string channelName, long timestampMs, string messageId, WallUserModel userModel,
            WallTradePayloadModel payload, string messageText, string itemName) : base(channelName, timestampMs, messageId, userModel)
        {
            Payload = payload;
            MessageText = messageText;
            ItemName = itemName;
        }
    }
}
