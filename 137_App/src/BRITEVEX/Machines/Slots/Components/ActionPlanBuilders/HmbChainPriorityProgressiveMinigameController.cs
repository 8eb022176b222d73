// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.ActionPlanBuilders.HmbChainPriorityProgressiveMinigameController is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.ActionPlanBuilders
{
    public partial class HmbChainPriorityProgressiveMinigameController
    {
    }
}
