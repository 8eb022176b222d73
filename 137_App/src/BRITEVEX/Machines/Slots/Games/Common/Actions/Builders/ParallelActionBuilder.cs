// The machines' action builders (BRITEVEX.Machines.Slots.Games.Common.Actions.Builders), written from their callers: actions run together.
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    public class ParallelActionBuilder : ActionBuilderBase
    {
        /// <summary>
        /// Count only sets the starting capacity of the action list; it limits nothing.
        /// </summary>
        protected ParallelActionBuilder(int count) : base(count)
        {
        }

        public static IActionBuilder CreateActionBuilder() => new ParallelActionBuilder(0);

        public static IActionBuilder CreateActionBuilder(int count) => new ParallelActionBuilder(count);

        /// <summary>
        /// Each Build wraps a fresh array copy of the added actions in a new ParallelInterval, so
        /// they run together.
        /// </summary>
        protected override AbstractIntervalAction Join(AbstractIntervalAction[] actions) => new ParallelInterval(actions);
    }
}
