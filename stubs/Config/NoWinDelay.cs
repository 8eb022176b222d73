// Stand-in written from the program's callers: Config.NoWinDelay is used here but not held by this program.

namespace Config
{
    public partial class NoWinDelay
    {
    }
}
