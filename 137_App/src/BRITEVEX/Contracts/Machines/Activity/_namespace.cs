// Stand-in written from the program's callers: namespace BRITEVEX.Contracts.Machines.Activity is used here but not held by this program.

namespace BRITEVEX.Contracts.Machines.Activity
{
}
