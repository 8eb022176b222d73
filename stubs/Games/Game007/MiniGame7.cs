// Stand-in written from the program's callers: Games.Game007.MiniGame7 is used here but not held by this program.

namespace Games.Game007
{
    public partial class MiniGame7
    {
    }
}
