/*
 * A minimal view of a received message used for counting: its id, channel, timestamp and optional
 * sender id. WallMessagesReceivedCounterModelBuilder creates it only after checking the fields it
 * validates.
 */
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model {
  public class WallCounterMessageModel : IWallCounterMessageModel {
    public string MessageId { get; }
    public string ChannelName { get; }
    public long TimestampMs { get; }
    public long? SenderUserId { get; }

    public WallCounterMessageModel(string messageId, string channelName, long timestampMs, long? senderUserId) {
      MessageId = messageId;
      ChannelName = channelName;
      TimestampMs = timestampMs;
      SenderUserId = senderUserId;
    }
  }
}
