// A post of the clan wall as the unread counter sees it: id, channel, time (ms) and sender's id.
namespace BRITEVEX.Wall.API.Models
{
    public interface IWallCounterMessageModel
    {
        string MessageId { get; }

        string ChannelName { get; }

        long TimestampMs { get; }

        long? SenderUserId { get; }
    }
}
