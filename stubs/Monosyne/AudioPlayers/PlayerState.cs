// Stand-in written from the program's callers: Monosyne.AudioPlayers.PlayerState is used here but not held by this program.

namespace Monosyne.AudioPlayers
{
    public enum PlayerState
    {
        Disposed,
        Paused,
        Play,
        Playing,
        Ready,
        Stopped
    }
}
