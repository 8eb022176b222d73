// Turns the wall server's unread posts into counts per channel (channels the server leaves out have none).
using System.Collections.Generic;
using BRITEVEX.Wall.WallApi;

namespace BRITEVEX.Wall.Model
{
    public class WallUnreadMessagesBuilder
    {
        public Dictionary<string, int> Build(WallUnreadDto dto)
        {
            var counts = new Dictionary<string, int>();
            foreach (var channel in dto?.channels ?? new WallUnreadChannelDto[0])
                if (!string.IsNullOrEmpty(channel?.channel))
                    counts[channel.channel] = System.Math.Max(0, channel.count);
            return counts;
        }
    }
}
