// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Utils.View.DataControls.Handlers is used here but not held by this program.

namespace BRITEVEX.Machines.Utils.View.DataControls.Handlers
{
}
