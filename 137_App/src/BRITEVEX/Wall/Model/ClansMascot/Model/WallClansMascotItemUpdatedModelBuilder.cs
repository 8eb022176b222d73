// Builds the post that a member upgraded a mascot item as a status post of its sender: the initiator's text for the
// player's own upgrade, the others' text otherwise, naming the item in its place in the text.
using System.Collections.Generic;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Dto;
using XLog;

namespace BRITEVEX.Wall.Model.ClansMascot.Model
{
    public class WallClansMascotItemUpdatedModelBuilder : IWallClansMascotItemUpdatedModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallClansMascotItemUpdatedModelBuilder));

        public IWallMessageModel Build(Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto,
            WallMessageAssetsModel assetsModel, string itemName)
        {
            WallUserModel sender = messageDto.senderUserId.HasValue &&
                                   usersInfo.TryGetValue(messageDto.senderUserId.Value.ToString(), out var user)
                ? user
                : WallUserModel.Empty;
            if (sender == WallUserModel.Empty)
            {
                Log.Error("Failed to build Model. The sender is not a member of the wall.");
                return WallMessageModel.Empty;
            }

            string text = assetsModel.GetText(sender.IsOwn ? "MascotItemUpgradeInitiatorText" : "MascotItemUpgradeOthersText");
            if (string.IsNullOrEmpty(text))
            {
                Log.Error("Failed to build Model. The upgrade's text is missing.");
                return WallMessageModel.Empty;
            }

            return new WallStatusMessageModel(messageDto.channel, messageDto.timestampMs, text.FormatItemName(itemName),
                messageDto.messageId, sender, messageDto.assetId);
        }
    }
}
