// An outgoing sticker post: the sticker's asset id on the wall's "COMMON" channel.
namespace BRITEVEX.Wall.Model.Stickers
{
    public class StickerRawMessageModel : OutputMessageModelBase
    {
        public static readonly StickerRawMessageModel Empty = new StickerRawMessageModel(string.Empty, string.Empty);

        public StickerRawMessageModel(string assetId, string wallId) : base("COMMON", wallId, "Sticker")
        {
            AssetId = assetId;
        }

        public string AssetId { get; }
    }
}
