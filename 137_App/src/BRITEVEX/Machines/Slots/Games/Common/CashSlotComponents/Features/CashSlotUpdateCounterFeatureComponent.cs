// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotUpdateCounterFeatureComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotUpdateCounterFeatureComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
