/*
 * Trade request model for the SlotOCards feature; it passes all its arguments through to the base
 * and fixes the trade rule to TradeRule.OnlyDuplicates.
 */
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.WallTrade.Model.Dto;
using XLog;

namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradeSlotoCardsRequestModel : WallTradeRequestModel
    {
        public WallTradeSlotoCardsRequestModel(string channelName, long timestampMs, string messageId,
            WallUserModel userModel, WallTradeRequestPayloadModel payload, WallMessageAssetsModel assetsModel,
            IWallTradeItemInfoModel featureInfoModel) : base(channelName, timestampMs,
            messageId, userModel, payload, assetsModel, featureInfoModel, TradeRule.OnlyDuplicates)
        {
        }
    }
}
