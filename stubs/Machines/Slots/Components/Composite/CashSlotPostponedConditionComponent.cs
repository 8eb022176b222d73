// Stand-in written from the program's callers: Machines.Slots.Components.Composite.CashSlotPostponedConditionComponent is used here but not held by this program.

namespace Machines.Slots.Components.Composite
{
    public partial class CashSlotPostponedConditionComponent
    {
    }
}
