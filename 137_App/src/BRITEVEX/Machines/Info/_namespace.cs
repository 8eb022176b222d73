// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Info is used here but not held by this program.

namespace BRITEVEX.Machines.Info
{
}
