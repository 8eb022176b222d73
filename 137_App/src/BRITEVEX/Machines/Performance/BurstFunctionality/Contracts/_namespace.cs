// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Performance.BurstFunctionality.Contracts is used here but not held by this program.

namespace BRITEVEX.Machines.Performance.BurstFunctionality.Contracts
{
}
