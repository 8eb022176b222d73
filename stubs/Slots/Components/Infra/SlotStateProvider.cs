// Stand-in written from the program's callers: Slots.Components.Infra.SlotStateProvider is used here but not held by this program.

namespace Slots.Components.Infra
{
    public partial class SlotStateProvider
    {
    }
}
