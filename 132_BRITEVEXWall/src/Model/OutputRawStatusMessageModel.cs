/*
 * Outgoing message models that record the channel, wall id, message type and creation time in UTC
 * Unix milliseconds. Both status models use the message type "UserStatusChanged" and differ only
 * in the channel they pass to the base class.
 */
using Monosyne.Ext;
using System;

namespace BRITEVEX.Wall.Model {
  public class OutputMessageModelBase {
    public string Channel { get; }
    public string WallId { get; }
    public string MessageType { get; }
    public long TimestampMs { get; }

    public OutputMessageModelBase(string channel, string wallId, string messageType) {
      Channel = channel;
      WallId = wallId;
      MessageType = messageType;
      // The timestamp is taken when the object is constructed. The static Empty instances
      // therefore carry the time their type was initialized, not the time they are used.
      TimestampMs = DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
    }
  }

  public class OutputRawStatusMessageModel : OutputMessageModelBase {
    /// <summary>
    /// Empty has an empty asset id and an empty wall id, which is how InputRawMessageModelBuilder
    /// signals rejected input.
    /// </summary>
    public static readonly OutputRawStatusMessageModel Empty = new OutputRawStatusMessageModel(string.Empty, string.Empty);
    public string AssetId { get; }

    public OutputRawStatusMessageModel(string assetId, string wallId) : base("COMMON", wallId, "UserStatusChanged") {
      AssetId = assetId;
    }
  }

	public class OutputRawStatusMessageWithoutUnreadCounterModel : OutputMessageModelBase {
		public static readonly OutputRawStatusMessageWithoutUnreadCounterModel Empty = new OutputRawStatusMessageWithoutUnreadCounterModel(string.Empty, string.Empty);
		public string AssetId { get; }

		public OutputRawStatusMessageWithoutUnreadCounterModel(string assetId, string wallId) : base("COMMON_WITHOUT_UNREAD_COUNTER", wallId, "UserStatusChanged") {
			AssetId = assetId;
		}
	}
}
