// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Common.NRE.MachineFlow.MiniGameFlow.Common.Dto is used here but not held by this program.

namespace BRITEVEX.Machines.Common.NRE.MachineFlow.MiniGameFlow.Common.Dto
{
}
