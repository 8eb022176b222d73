// Stand-in written from the program's callers: Slots.Components.BalanceComponent is used here but not held by this program.

namespace Slots.Components
{
    public partial class BalanceComponent
    {
    }
}
