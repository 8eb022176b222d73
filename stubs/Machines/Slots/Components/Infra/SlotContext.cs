// Stand-in written from the program's callers: Machines.Slots.Components.Infra.SlotContext is used here but not held by this program.

namespace Machines.Slots.Components.Infra
{
    public partial class SlotContext
    {
    }
}
