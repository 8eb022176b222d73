// Stand-in written from the program's callers: Machines.Slots.ComponentFactory is used here but not held by this program.

namespace Machines.Slots
{
    public partial class ComponentFactory
    {
    }
}
