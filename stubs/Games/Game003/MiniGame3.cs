// Stand-in written from the program's callers: Games.Game003.MiniGame3 is used here but not held by this program.

namespace Games.Game003
{
    public partial class MiniGame3
    {
    }
}
