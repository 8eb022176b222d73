// A trade request post of the BlastGame feature: any of its items may be sent.
namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradeBlastGameRequestModel : WallTradeRequestModel
    {
        public WallTradeBlastGameRequestModel(string channelName, long timestampMs, string messageId,
            API.Models.WallUserModel userModel, WallTradeRequestPayloadModel payload,
            BRITEVEX.Wall.Model.WallMessageAssetsModel assetsModel,
            API.Models.IWallTradeItemInfoModel featureInfoModel) :
            base(channelName, timestampMs, messageId, userModel, payload, assetsModel, featureInfoModel, TradeRule.AllItems)
        {
        }
    }
}
