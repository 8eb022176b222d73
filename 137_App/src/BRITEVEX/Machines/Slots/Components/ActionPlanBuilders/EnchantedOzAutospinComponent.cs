// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.ActionPlanBuilders.EnchantedOzAutospinComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.ActionPlanBuilders
{
    public partial class EnchantedOzAutospinComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
