// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.RespinsRequestorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class RespinsRequestorComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
