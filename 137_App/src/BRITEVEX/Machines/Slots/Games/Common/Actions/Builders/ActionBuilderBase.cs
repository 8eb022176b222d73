// The machines' action builders (BRITEVEX.Machines.Slots.Games.Common.Actions.Builders), written from their callers: the
// actions added, in order (an added null is left out), joined into one action when built: run together (parallel) or
// one after another (series). A builder moved into another gives up its actions.
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    public abstract class ActionBuilderBase : IActionBuilder
    {
        protected readonly List<AbstractIntervalAction> Actions;

        protected ActionBuilderBase(int count = 0)
        {
            Actions = new List<AbstractIntervalAction>(count);
        }

        public void Add(AbstractIntervalAction action)
        {
            if (action != null)
                Actions.Add(action);
        }

        public void Add(IReadOnlyCollection<AbstractIntervalAction> actions)
        {
            if (actions == null)
                return;
            foreach (var action in actions)
                Add(action);
        }

        public void AddIf(bool condition, AbstractIntervalAction action)
        {
            if (condition)
                Add(action);
        }

        public void AddIf(bool condition, IReadOnlyCollection<AbstractIntervalAction> actions)
        {
            if (condition)
                Add(actions);
        }

        public void AppendBuilder(IActionBuilder actionBuilder)
        {
            if (actionBuilder is ActionBuilderBase other)
            {
                Actions.AddRange(other.Actions);
                other.Actions.Clear();
                return;
            }
            Add(actionBuilder?.Build());
        }

        public AbstractIntervalAction Build() => Join(Actions.ToArray());

        public AbstractIntervalAction Build(params AbstractIntervalAction[] actions) =>
            Join(Actions.Concat((actions ?? new AbstractIntervalAction[0]).Where(a => a != null)).ToArray());

        public AbstractIntervalAction Build(List<AbstractIntervalAction> actions) => Build(actions?.ToArray());

        protected abstract AbstractIntervalAction Join(AbstractIntervalAction[] actions);
    }
}
