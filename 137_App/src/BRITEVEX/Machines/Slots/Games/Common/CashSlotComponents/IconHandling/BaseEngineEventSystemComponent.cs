// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling.BaseEngineEventSystemComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling
{
    public partial class BaseEngineEventSystemComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
