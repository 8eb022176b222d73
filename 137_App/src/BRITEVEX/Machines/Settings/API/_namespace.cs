// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Settings.API is used here but not held by this program.

namespace BRITEVEX.Machines.Settings.API
{
}
