// Stand-in written from the program's callers: namespace BRITEVEX.Machines.SlotEngine.Definitions.Network.Model.Features is used here but not held by this program.

namespace BRITEVEX.Machines.SlotEngine.Definitions.Network.Model.Features
{
}
