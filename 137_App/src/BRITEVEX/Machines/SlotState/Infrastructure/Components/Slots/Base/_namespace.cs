// Stand-in written from the program's callers: namespace BRITEVEX.Machines.SlotState.Infrastructure.Components.Slots.Base is used here but not held by this program.

namespace BRITEVEX.Machines.SlotState.Infrastructure.Components.Slots.Base
{
}
