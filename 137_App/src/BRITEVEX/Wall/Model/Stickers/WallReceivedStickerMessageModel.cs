// A sticker post another member sent.
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model.Stickers
{
    public class WallReceivedStickerMessageModel : WallStickerMessageModel
    {
        public WallReceivedStickerMessageModel(string channelName, long timestampMs, string messageId, WallUserModel userModel,
            WallStickerImageModel stickerImageModel) : base(channelName, timestampMs, messageId, userModel, stickerImageModel)
        {
        }
    }
}
