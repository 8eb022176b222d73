// A post that the clan's mascot received an item: the item's id and the post's texts.
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model.ClansMascot.Model
{
    public class WallClansMascotItemReceivedModel : WallMessageModel
    {
        public static readonly WallClansMascotItemReceivedModel Empty =
            new WallClansMascotItemReceivedModel(string.Empty, 0, string.Empty, WallMessageAssetsModel.Empty, string.Empty);

        public WallClansMascotItemReceivedModel(string channelName, long timestampMs, string messageId,
            WallMessageAssetsModel assetsModel, string itemId) : base(channelName, timestampMs, messageId, WallUserModel.Empty)
        {
            AssetsModel = assetsModel;
            ItemId = itemId;
        }

        public WallMessageAssetsModel AssetsModel { get; }

        public string ItemId { get; }
    }
}
