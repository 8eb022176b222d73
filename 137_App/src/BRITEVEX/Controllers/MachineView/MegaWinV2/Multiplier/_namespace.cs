// Stand-in written from the program's callers: namespace BRITEVEX.Controllers.MachineView.MegaWinV2.Multiplier is used here but not held by this program.

namespace BRITEVEX.Controllers.MachineView.MegaWinV2.Multiplier
{
}
