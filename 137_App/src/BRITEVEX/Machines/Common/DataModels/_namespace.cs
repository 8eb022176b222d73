// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Common.DataModels is used here but not held by this program.

namespace BRITEVEX.Machines.Common.DataModels
{
}
