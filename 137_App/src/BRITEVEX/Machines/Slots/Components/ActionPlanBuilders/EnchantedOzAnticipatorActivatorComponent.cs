// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.ActionPlanBuilders.EnchantedOzAnticipatorActivatorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.ActionPlanBuilders
{
    public partial class EnchantedOzAnticipatorActivatorComponent : global::BRITEVEX.Machines.Slots.Components.AnticipatorActivatorComponent
    {
    }
}
