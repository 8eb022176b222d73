// Stand-in written from the program's callers: namespace BRITEVEX.Machines.UI.Panels.Data is used here but not held by this program.

namespace BRITEVEX.Machines.UI.Panels.Data
{
}
