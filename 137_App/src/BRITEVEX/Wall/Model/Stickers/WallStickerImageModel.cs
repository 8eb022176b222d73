// A sticker: its asset id (what a sticker post sends) and its image's address.
namespace BRITEVEX.Wall.Model.Stickers
{
    public class WallStickerImageModel
    {
        public static readonly WallStickerImageModel Empty = new WallStickerImageModel(string.Empty, string.Empty);

        public WallStickerImageModel(string stickerAssetId, string imageUrl)
        {
            StickerAssetId = stickerAssetId;
            ImageUrl = imageUrl;
        }

        public string StickerAssetId { get; }

        public string ImageUrl { get; }
    }
}
