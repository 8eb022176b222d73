// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.RegularWildActionPlans.DoubleIconsFreeFallActionPlanBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.RegularWildActionPlans
{
    public partial class DoubleIconsFreeFallActionPlanBuilder
    {
    }
}
