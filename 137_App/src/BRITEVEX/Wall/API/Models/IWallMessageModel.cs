// A post of the clan wall: its id, channel, time (ms) and sender.
namespace BRITEVEX.Wall.API.Models
{
    public interface IWallMessageModel
    {
        string MessageId { get; }

        string ChannelName { get; }

        long TimestampMs { get; }

        WallUserModel UserModel { get; }
    }
}
