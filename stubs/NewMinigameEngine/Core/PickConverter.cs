// Stand-in written from the program's callers: NewMinigameEngine.Core.PickConverter is used here but not held by this program.

namespace NewMinigameEngine.Core
{
    public partial class PickConverter
    {
    }
}
