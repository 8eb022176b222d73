// Stand-in written from the program's callers: namespace BRITEVEX.Machines.BurstSpins is used here but not held by this program.

namespace BRITEVEX.Machines.BurstSpins
{
}
