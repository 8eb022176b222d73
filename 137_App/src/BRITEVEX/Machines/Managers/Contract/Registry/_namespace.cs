// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Managers.Contract.Registry is used here but not held by this program.

namespace BRITEVEX.Machines.Managers.Contract.Registry
{
}
