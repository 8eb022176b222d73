// Stand-in written from the program's callers: SlotEventDispatcher.BetRangeSelectedIndex is used here but not held by this program.

namespace SlotEventDispatcher
{
    public partial class BetRangeSelectedIndex
    {
    }
}
