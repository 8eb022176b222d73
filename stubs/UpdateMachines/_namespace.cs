// Stand-in written from the program's callers: namespace UpdateMachines is used here but not held by this program.

namespace UpdateMachines
{
}
