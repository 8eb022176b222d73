// A sticker post: its sender, time and sticker.
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model.Stickers
{
    public class WallStickerMessageModel : WallMessageModel
    {
        public WallStickerMessageModel(string channelName, long timestampMs, string messageId, WallUserModel userModel,
            WallStickerImageModel stickerImageModel) : base(channelName, timestampMs, messageId, userModel)
        {
            StickerImageModel = stickerImageModel;
        }

        public WallStickerImageModel StickerImageModel { get; }
    }
}
