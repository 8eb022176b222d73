/*
 * Assembles a WallTradeStatusModel once its payload, text assets and item name are ready. Build
 * rejects an empty payload, an unknown sender and missing text, logging each case and returning
 * WallMessageModel.Empty. The text is chosen by which side of the trade the local user is on and
 * looked up in the assets under that key.
 */
using System.Collections.Generic;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;
using XLog;

namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradeStatusModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("WallTradeStatusModelBuilder");

        public IWallMessageModel Build(Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto,
            WallMessageAssetsModel assetsModel, WallTradePayloadModel payload, string itemName)
        {
            if (payload == WallTradePayloadModel.Empty)
            {
                Log.Error("Failed to build Model. payload is empty.");
                return WallMessageModel.Empty;
            }

            WallUserModel senderUserInfo = GetUserInfo(usersInfo, messageDto.senderUserId);
            if (senderUserInfo == WallUserModel.Empty)
            {
                Log.Error("Failed to build Model. senderUserInfo is empty.");
                return WallMessageModel.Empty;
            }

            string messageText = GetMessageText(senderUserInfo, payload.RequesterUser, assetsModel);

            if (string.IsNullOrEmpty(messageText))
            {
                Log.Error("Failed to build Model. messageText IsNullOrEmpty.");
                return WallMessageModel.Empty;
            }

            return new WallTradeStatusModel(messageDto.channel, messageDto.timestampMs, messageDto.messageId,
                senderUserInfo, payload, messageText, itemName);
        }

        /// <summary>
        /// Sender lookup keyed by the id's string form; a null id or an unknown key gives
        /// WallUserModel.Empty.
        /// </summary>
        private WallUserModel GetUserInfo(Dictionary<string, WallUserModel> usersInfo, long? userId)
        {
            if (!userId.HasValue)
            {
                return WallUserModel.Empty;
            }

            if (!usersInfo.TryGetValue(userId.Value.ToString(), out WallUserModel userInfo))
            {
                return WallUserModel.Empty;
            }

            return userInfo;
        }

        private string GetMessageText(WallUserModel sender, WallUserModel requester,
            WallMessageAssetsModel messageAssetsModel)
        {
            bool hasSender = sender.IsOwn;
            bool hasRequester = requester.IsOwn;
            string textKey;
            // Order matters: when the local user is both sender and requester, the sender text
            // wins.
            if (hasSender)
            {
                textKey = "TradeAssetsSender";
            }
            else if (hasRequester)
            {
                textKey = "TradeAssetsReceiver";
            }
            else
            {
                textKey = "TradeAssetsOthers";
            }

            // Build treats a null or empty result here as failure.
            return messageAssetsModel.GetText(textKey);
        }
    }
}
