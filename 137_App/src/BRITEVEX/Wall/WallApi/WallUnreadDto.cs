// The wall server's unread posts of a wall: per channel, how many posts the player has not read.
namespace BRITEVEX.Wall.WallApi
{
    public class WallUnreadDto
    {
        public string wallId;
        public WallUnreadChannelDto[] channels;
    }

    public class WallUnreadChannelDto
    {
        public string channel;
        public int count;
    }
}
