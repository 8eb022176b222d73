// The machines' action builders (BRITEVEX.Machines.Slots.Games.Common.Actions.Builders), written from their callers: actions run one after another, a single
// action built as it is (not wrapped in a series).
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    public class QuickSeriesActionBuilder : ActionBuilderBase
    {
        protected QuickSeriesActionBuilder(int count) : base(count)
        {
        }

        public static IActionBuilder CreateActionBuilder() => new QuickSeriesActionBuilder(0);

        protected override AbstractIntervalAction Join(AbstractIntervalAction[] actions) =>
            actions.Length == 1 ? actions[0] : new SeriesAction(actions);
    }
}
