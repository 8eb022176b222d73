/*
 * Builds one action per control node that switches that node's state machine to the single state
 * given at construction. The loop over the nodes and the combining of the actions come from
 * CollectedActionBase and the supplied action builder.
 */
using System.Collections.Generic;

using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;

namespace BRITEVEX.Machines.Slots.Components.Actions
{
    public class ChangeAllItemsToStateAction : CollectedActionBase
    {
        private readonly string _state;
        private readonly bool _changeStateOnEnd;

        public ChangeAllItemsToStateAction(IEnumerable<ControlNode> items, IActionBuilder actionBuilder, string state, bool changeStateOnEnd = false)
            : base(items, actionBuilder)
        {
            _state = state;
            _changeStateOnEnd = changeStateOnEnd;
        }

        protected override AbstractIntervalAction GetAction(int index, ControlNode obj)
        {
            // The index is not used, so every node gets the same state. The node's state machine
            // is passed as a delegate rather than read here.
            return new AnimationActions.StateMachine.ChangeStateAction(_state, () => obj.StateMachine, _changeStateOnEnd);
        }
    }
}
