// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Utils.Runtime.Performance is used here but not held by this program.

namespace BRITEVEX.Machines.Utils.Runtime.Performance
{
}
