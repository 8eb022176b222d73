// Stand-in written from the program's callers: Machines.Slots.Games.Common.RegularWildActionPlans is used here but not held by this program.

namespace Machines.Slots.Games.Common
{
    public partial class RegularWildActionPlans
    {
    }
}
