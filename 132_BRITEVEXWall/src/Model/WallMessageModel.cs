/*
 * The base class for wall message models, holding the id, channel, timestamp and sender. Providers
 * return the shared Empty instance to mark a message that could not be built.
 */
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model {
  public class WallMessageModel : IWallMessageModel {
    public static readonly IWallMessageModel Empty = new WallMessageModel(string.Empty, 0, string.Empty, WallUserModel.Empty);

    public string MessageId { get; }
    public string ChannelName { get; }
    public long TimestampMs { get; }
    public WallUserModel UserModel { get; }

    protected WallMessageModel(string channelName, long timestampMs, 
      string messageId, WallUserModel userModel) {
      ChannelName = channelName;
      TimestampMs = timestampMs;
      MessageId = messageId;
      UserModel = userModel;
    }
  }
}
