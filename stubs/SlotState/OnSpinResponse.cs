// Stand-in written from the program's callers: SlotState.OnSpinResponse is used here but not held by this program.

namespace SlotState
{
    public partial class OnSpinResponse
    {
    }
}
