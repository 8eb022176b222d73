// Stand-in written from the program's callers: SlotState.RegularFreespins is used here but not held by this program.

namespace SlotState
{
    public partial class RegularFreespins
    {
    }
}
