// A post of the clan's challenge progression towards the mascot: the points gained, by which feature, and the texts.
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model.ClansMascot.Model
{
    public class WallClansMascotProgressionMessageModel : WallMessageModel
    {
        public static readonly WallClansMascotProgressionMessageModel Empty =
            new WallClansMascotProgressionMessageModel(string.Empty, 0, string.Empty, 0, WallMessageAssetsModel.Empty, string.Empty);

        public WallClansMascotProgressionMessageModel(string channelName, long timestampMs, string messageId, long amount,
            WallMessageAssetsModel assetsModel, string feature) : base(channelName, timestampMs, messageId, WallUserModel.Empty)
        {
            Amount = amount;
            AssetsModel = assetsModel;
            Feature = feature;
        }

        public long Amount { get; }

        public WallMessageAssetsModel AssetsModel { get; }

        public string Feature { get; }
    }
}
