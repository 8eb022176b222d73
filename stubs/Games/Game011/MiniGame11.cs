// Stand-in written from the program's callers: Games.Game011.MiniGame11 is used here but not held by this program.

namespace Games.Game011
{
    public partial class MiniGame11
    {
    }
}
