// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.SeriesActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    public partial class SeriesActionBuilder
    {
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction Build() => default;
        public static global::BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.IActionBuilder CreateActionBuilder() => default;
        public static global::BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.IActionBuilder CreateActionBuilder(int count) => default;
    }
}
