// A sticker post the player sent.
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model.Stickers
{
    public class WallSentStickerMessageModel : WallStickerMessageModel
    {
        public WallSentStickerMessageModel(string channelName, long timestampMs, string messageId, WallUserModel userModel,
            WallStickerImageModel stickerImageModel) : base(channelName, timestampMs, messageId, userModel, stickerImageModel)
        {
        }
    }
}
