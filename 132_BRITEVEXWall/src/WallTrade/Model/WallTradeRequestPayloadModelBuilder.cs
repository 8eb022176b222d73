/*
 * Builds a WallTradeRequestPayloadModel from a payload DTO: the shared base payload builder runs
 * first, then expirationTs and a non-empty orderId must be present; otherwise it logs an error and
 * returns Empty.
 */
using System;
using Monosyne.Ext;
using SF.Common.Model;
using BRITEVEX.Wall.Model.Dto;
using XLog;

namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradeRequestPayloadModelBuilder : IWallTradeRequestPayloadModelBuilder
    {
        private static readonly Logger Log =
            LogManager.Default.GetLogger("WallTradeRequestPayloadModelBuilder");

        private readonly WallTradePayloadModelBuilder _payloadBuilder;

        public WallTradeRequestPayloadModelBuilder(WallTradePayloadModelBuilder payloadBuilder)
        {
            _payloadBuilder = payloadBuilder;
        }

        public WallTradeRequestPayloadModel Build(
            System.Collections.Generic.Dictionary<String, API.Models.WallUserModel> usersInfo,
            WallMessagePayloadDto payloadDto, long serverTimestampMs)
        {
            WallTradePayloadModel basePayloadModel = _payloadBuilder.Build(usersInfo, payloadDto);
            if (basePayloadModel == WallTradePayloadModel.Empty)
            {
                Log.Error("Can not build model. tradeStatusPayload == WallTradePayloadModel.Empty");
                return WallTradeRequestPayloadModel.Empty;
            }

            if (payloadDto.expirationTs == null)
            {
                Log.Error("Can not build model. !payloadDto.expirationTs.HasValue");
                return WallTradeRequestPayloadModel.Empty;
            }

            if (string.IsNullOrEmpty(payloadDto.orderId))
            {
                Log.Error("Can not build model. payloadDto.requestId IsNullOrEmpty");
                return WallTradeRequestPayloadModel.Empty;
            }

            // Server expiration is moved onto the device clock by keeping the remaining delay:
            // e.g. expirationTs 1,000,000 with server time 940,000 gives 60,000 ms, added to local
            // now. A negative delay yields a time already past.
            long expirationDelayMs = payloadDto.expirationTs.Value - serverTimestampMs;
            long clientExpirationTimestampMs = DateTime.UtcNow.ToUnixTimeTotalMilliseconds() + expirationDelayMs;
            return new WallTradeRequestPayloadModel(basePayloadModel, clientExpirationTimestampMs,
                payloadDto.orderId);
        }
    }
}
