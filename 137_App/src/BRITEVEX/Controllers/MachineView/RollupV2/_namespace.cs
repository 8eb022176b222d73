// Stand-in written from the program's callers: namespace BRITEVEX.Controllers.MachineView.RollupV2 is used here but not held by this program.

namespace BRITEVEX.Controllers.MachineView.RollupV2
{
}
