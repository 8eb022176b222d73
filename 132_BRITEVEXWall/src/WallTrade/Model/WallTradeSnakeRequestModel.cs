/*
 * Trade request model for the snl feature; it adds no state and fixes the trade rule to
 * TradeRule.AllItems.
 */
namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradeSnakeRequestModel : WallTradeRequestModel
    {
        public WallTradeSnakeRequestModel(string channelName, long timestampMs, string messageId,
            API.Models.WallUserModel userModel, WallTradeRequestPayloadModel payload,
            BRITEVEX.Wall.Model.WallMessageAssetsModel assetsModel, 
            API.Models.IWallTradeItemInfoModel featureInfoModel) :
            base(channelName, timestampMs, messageId, userModel, payload, assetsModel, featureInfoModel, TradeRule.AllItems)
        {
        }
    }
}
