/*
 * Immutable parameters for a wall-messages request: a wall id, the channels to read, and an offset
 * and count. Empty holds blank values, and AllDefault builds an instance for given wall and
 * channels with offset and count both zero.
 */
using Core.Utils;

namespace BRITEVEX.Wall.Model
{
    public class GettingWallMessagesParams
    {
        public static readonly GettingWallMessagesParams Empty = new GettingWallMessagesParams(string.Empty, Array<string>.Empty, 0, 0);

        public readonly string WallId;
        public readonly string[] Channels;
        public readonly int Offset;
        public readonly int Count;

        public GettingWallMessagesParams(string wallId, string[] channels, int offset, int count)
        {
            WallId = wallId;
            Channels = channels;
            Offset = offset;
            Count = count;
        }

        public static GettingWallMessagesParams AllDefault(string wallId, string[] channels)
        {
            return new GettingWallMessagesParams(wallId, channels, 0, 0);
        }
    }
}
