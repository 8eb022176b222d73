// Stand-in written from the program's callers: Monosyne.AudioPlayers.AudioPlayersExtensions is used here but not held by this program.

namespace Monosyne.AudioPlayers
{
    public static partial class AudioPlayersExtensions
    {
        public static bool IsFalse(this bool self) => default;
    }
}
