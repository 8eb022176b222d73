/*
 * Represents a trade request message on the wall: a parsed payload, its text assets, per-feature
 * item info and the trade rule fixed by a subclass. TradeResult starts as Empty and is assigned
 * later; GetState compares it with Empty to choose between the time-based Active/Expired states
 * and the processed states. The clan-point helpers look only at the first reward.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using SF.Common.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Provider;
using XLog;

namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradeRequestModel : WallMessageModel
    {
        public WallTradeRequestPayloadModel Payload { get; }
        public WallMessageAssetsModel AssetsModel { get; }
        public IWallTradeItemInfoModel FeatureInfoModel { get; set; }
        /// <summary>
        /// Remains the shared Empty instance until a result is assigned; GetState depends on
        /// comparing against that instance.
        /// </summary>
        public WallTradeItemResultModel TradeResult { get; set; } = WallTradeItemResultModel.Empty;
        public new static readonly WallTradeRequestModel Empty =
            new WallTradeRequestModel(string.Empty, 0, string.Empty, WallUserModel.Empty,
                WallTradeRequestPayloadModel.Empty, WallMessageAssetsModel.Empty, null, TradeRule.None);
        
        public WallTradeRequestModel(string channelName, long timestampMs, string messageId, WallUserModel userModel,
            WallTradeRequestPayloadModel payload, WallMessageAssetsModel assetsModel, IWallTradeItemInfoModel featureInfoModel, TradeRule tradeRule)
            : base(channelName, timestampMs, messageId, userModel)
        {
            Payload = payload;
            AssetsModel = assetsModel;
            FeatureInfoModel = featureInfoModel;
            TradeRule = tradeRule;
        }

        public bool IsRequester => Payload.RequesterUser.IsOwn;

        public WallInteractiveItemState GetState()
        {
            if (TradeResult == WallTradeItemResultModel.Empty)
            {
                // Compares the device clock with ClientExpirationTimestampMs, which the payload
                // builder already shifted into client time; equality counts as expired.
                return Payload.ClientExpirationTimestampMs <= DateTime.UtcNow.ToUnixTimeTotalMilliseconds()
                    ? WallInteractiveItemState.Expired
                    : WallInteractiveItemState.Active;
            }

            return !TradeResult.IsWithError
                ? WallInteractiveItemState.ProcessedSuccessfully
                : WallInteractiveItemState.ProcessedWithError;
        }

        public TradeRule TradeRule { get; }
        
        public bool HasClanPointsReward => TradeResult.Rewards?.FirstOrDefault()?.SkuId == SkuIds.ExpClanPoints;
        /// <summary>
        /// Amount of the first reward, or 0 when that reward is not clan points or carries no
        /// amount.
        /// </summary>
        public long ClanPointsRewardAmount => HasClanPointsReward
            ? TradeResult.Rewards?.FirstOrDefault()?.Amount ?? 0L
            : 0L;
    }

}
