// Stand-in written from the program's callers: namespace BRITEVEX.Controllers.MachineView.SpinV2.Strategy is used here but not held by this program.

namespace BRITEVEX.Controllers.MachineView.SpinV2.Strategy
{
}
