// Stand-in written from the program's callers: Machines.Slots.Components.SlotStateProvider is used here but not held by this program.

namespace Machines.Slots.Components
{
    public partial class SlotStateProvider
    {
    }
}
