// Stand-in written from the program's callers: namespace MAAS.Machines.Command is used here but not held by this program.

namespace MAAS.Machines.Command
{
}
