// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Commands is used here but not held by this program.

namespace BRITEVEX.Machines.Commands
{
}
