// Stand-in written from the program's callers: namespace BRITEVEX.Events.Machines is used here but not held by this program.

namespace BRITEVEX.Events.Machines
{
}
