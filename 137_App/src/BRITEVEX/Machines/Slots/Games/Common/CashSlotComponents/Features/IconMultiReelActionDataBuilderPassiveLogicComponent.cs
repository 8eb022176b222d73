// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.IconMultiReelActionDataBuilderPassiveLogicComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class IconMultiReelActionDataBuilderPassiveLogicComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
