// Stand-in written from the program's callers: namespace BRITEVEX.MachinesEngine.AppEvents is used here but not held by this program.

namespace BRITEVEX.MachinesEngine.AppEvents
{
}
