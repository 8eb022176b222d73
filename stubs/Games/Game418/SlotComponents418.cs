// Stand-in written from the program's callers: Games.Game418.SlotComponents418 is used here but not held by this program.

namespace Games.Game418
{
    public partial class SlotComponents418
    {
    }
}
