// Stand-in written from the program's callers: namespace Machines.SlotEngine.Builders is used here but not held by this program.

namespace Machines.SlotEngine.Builders
{
}
