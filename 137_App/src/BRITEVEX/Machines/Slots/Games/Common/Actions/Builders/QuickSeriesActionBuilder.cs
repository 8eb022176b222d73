// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.QuickSeriesActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    public partial class QuickSeriesActionBuilder
    {
        public static global::BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.IActionBuilder CreateActionBuilder() => default;
    }
}
