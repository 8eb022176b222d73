// The machines' action builders (BRITEVEX.Machines.Slots.Games.Common.Actions.Builders), written from their callers: actions run one after another.
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    public class SeriesActionBuilder : ActionBuilderBase
    {
        protected SeriesActionBuilder(int count) : base(count)
        {
        }

        public static IActionBuilder CreateActionBuilder() => new SeriesActionBuilder(0);

        public static IActionBuilder CreateActionBuilder(int count) => new SeriesActionBuilder(count);

        protected override AbstractIntervalAction Join(AbstractIntervalAction[] actions) => new SeriesAction(actions);
    }
}
