// Stand-in written from the program's callers: Games.Game296.MiniGame296 is used here but not held by this program.

namespace Games.Game296
{
    public partial class MiniGame296
    {
    }
}
