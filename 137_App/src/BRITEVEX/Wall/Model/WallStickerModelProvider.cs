// Builds a sticker post ("Sticker"): the sticker's image from its asset ("StickerUrl"), sent by the player or received
// from another member of the wall.
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Model.Stickers;
using XLog;

namespace BRITEVEX.Wall.Model
{
    public class WallStickerModelProvider : IWallMessageModelProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallStickerModelProvider));

        private readonly IDynamicAssetsService _dynamicAssetsService;

        public WallStickerModelProvider(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }

        public string MessageType => WallMessageType.Sticker;

        public async Task<IWallMessageModel> Provide(Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto,
            long serverTimestampMs)
        {
            if (string.IsNullOrEmpty(messageDto.assetId))
            {
                Log.Error("Failed to provide Model. The sticker's assetId is missing.");
                return WallMessageModel.Empty;
            }

            if (!messageDto.senderUserId.HasValue ||
                !usersInfo.TryGetValue(messageDto.senderUserId.Value.ToString(), out WallUserModel sender))
            {
                Log.Error("Failed to provide Model. The sender is not a member of the wall.");
                return WallMessageModel.Empty;
            }

            string url = await _dynamicAssetsService.GetTextAssetWithCache(messageDto.assetId, WallAssetsConst.StickerUrl);
            if (string.IsNullOrEmpty(url))
            {
                Log.Error($"Failed to provide Model. The sticker {messageDto.assetId} has no image.");
                return WallMessageModel.Empty;
            }

            var sticker = new WallStickerImageModel(messageDto.assetId, url);
            return sender.IsOwn
                ? new WallSentStickerMessageModel(messageDto.channel, messageDto.timestampMs, messageDto.messageId, sender, sticker)
                : (IWallMessageModel)new WallReceivedStickerMessageModel(messageDto.channel, messageDto.timestampMs, messageDto.messageId, sender, sticker);
        }
    }
}
