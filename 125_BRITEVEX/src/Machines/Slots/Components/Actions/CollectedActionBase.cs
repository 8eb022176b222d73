/*
 * Base for actions made from a collection of control nodes. Build walks the nodes in enumeration
 * order and asks the subclass for one action per node, giving its zero-based position. It adds
 * each action to the shared action builder and returns whatever the builder combines them into.
 */
using System.Collections.Generic;

using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;

namespace BRITEVEX.Machines.Slots.Components.Actions
{
    public abstract class CollectedActionBase : BaseAction
    {
        private readonly IEnumerable<ControlNode> _items;
        private readonly IActionBuilder _actionBuilder;

        public CollectedActionBase(IEnumerable<ControlNode> items, IActionBuilder actionBuilder)
        {
            _items = items;
            _actionBuilder = actionBuilder;
        }

        protected override AbstractIntervalAction Build()
        {
            var index = 0;

            // The sequence is enumerated again on every Build. An empty sequence adds nothing, so
            // the result is the builder's output with no added actions.
            foreach (var item in _items)
            {
                _actionBuilder.Add(GetAction(index, item));
                index++;
            }

            return _actionBuilder.Build();
        }

        protected abstract AbstractIntervalAction GetAction(int index, ControlNode obj);
    }
}
