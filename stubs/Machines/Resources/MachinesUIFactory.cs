// Stand-in written from the program's callers: Machines.Resources.MachinesUIFactory is used here but not held by this program.

namespace Machines.Resources
{
    public partial class MachinesUIFactory
    {
    }
}
