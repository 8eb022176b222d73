// Stand-in written from the program's callers: Monosyne.Ext.Utils.StateHelpers is used here but not held by this program.
// Sends a node's state machine to a state; with a "from" state, only a node that is in that state now goes.
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;

namespace Monosyne.Ext.Utils
{
    public static partial class StateHelpers
    {
        public static void ToState(this ControlNode node, string stateId, string fromStateId)
        {
            if (node == null)
                return;
            if (fromStateId == null || node.StateMachine.GetActiveStates().Any(state => state != null && state.Id == fromStateId))
                node.ToState(stateId);
        }

        /// <summary>The node goes to the state.</summary>
        public static void ToState(ControlNode node, string stateId) => node?.ToState(stateId);

        /// <summary>The node goes to the state; the task completes when the state's entry has played.</summary>
        public static System.Threading.Tasks.Task ToStateAsync(this ControlNode node, string stateId)
        {
            if (node == null)
                return System.Threading.Tasks.Task.CompletedTask;
            node.ToState(stateId);
            var action = node.StateMachine.ActiveState?.EnterAction;
            return action == null || action.IsDone ? System.Threading.Tasks.Task.CompletedTask : ActionExtensions.StartActionAsync(node, new Monosyne.Actions.Interval.EmptyIntervalAction(action.DurationInMilliseconds));
        }

        /// <summary>Each node of the list goes to the state.</summary>
        public static void ToState(this IEnumerable<ControlNode> nodes, string stateId)
        {
            foreach (var node in nodes)
                node?.ToState(stateId);
        }

        /// <summary>Each node of the list, as ToState with a "from" state.</summary>
        public static void ToState(this IEnumerable<ControlNode> nodes, string stateId, string fromStateId)
        {
            foreach (var node in nodes)
                node.ToState(stateId, fromStateId);
        }
    }
}
