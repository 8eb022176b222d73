// Stand-in written from the program's callers: namespace BRITEVEX.EventBusExtensions.Params.MachineBottomPanel is used here but not held by this program.

namespace BRITEVEX.EventBusExtensions.Params.MachineBottomPanel
{
}
