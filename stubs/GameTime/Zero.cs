// Stand-in written from the program's callers: GameTime.Zero is used here but not held by this program.

namespace GameTime
{
    public partial class Zero
    {
    }
}
