/*
 * A text message for a user status change. Its body is loaded asset text, and the asset id is kept
 * alongside it.
 */
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model {
  public class WallStatusMessageModel : TextWallMessageModel {
    public string AssetId { get; }

    public WallStatusMessageModel(string channelName, long timestampMs, string textBody, 
      string messageId, WallUserModel userModel, string assetId) : base(channelName, timestampMs, textBody, messageId, userModel) {
      AssetId = assetId;
    }
  }
}
