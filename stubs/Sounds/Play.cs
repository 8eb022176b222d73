// Stand-in written from the program's callers: Sounds.Play is used here but not held by this program.

namespace Sounds
{
    public partial class Play
    {
    }
}
