// Stand-in written from the program's callers: namespace API.Command.UpdateMachines is used here but not held by this program.

namespace API.Command.UpdateMachines
{
}
