// Stand-in written from the program's callers: Games.Game049.MiniGame49 is used here but not held by this program.

namespace Games.Game049
{
    public partial class MiniGame49
    {
    }
}
