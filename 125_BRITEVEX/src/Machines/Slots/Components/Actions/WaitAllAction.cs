/*
 * Builds a parallel action that completes once every given node's state machine has reached the
 * awaited state, using one WaitStateAction per node. The second overload pairs event ids with
 * nodes in order.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.Actions
{
    public static class WaitAllAction
    {
        public static ParallelInterval Build(string eventId, IEnumerable<ControlNode> nodes)
        {
            var actions = new List<BRITEVEX.AnimationActions.StateMachine.WaitStateAction>();
            foreach (var o in nodes)
            {
                // Each lambda captures its own node; the state machine is read through it only
                // when the wait runs.
                var so = o;
                actions.Add(new BRITEVEX.AnimationActions.StateMachine.WaitStateAction(eventId, new AnimationActions.StateMachine.StateMachineSource(() => so.StateMachine)));
            }
            return new ParallelInterval(actions);
        }
        public static ParallelInterval Build(IEnumerable<string> eventIds, IEnumerable<ControlNode> nodes)
        {
            var nodesEnumerator = nodes.GetEnumerator();
            var idsEnumerator = eventIds.GetEnumerator();
            var actions = new List<BRITEVEX.AnimationActions.StateMachine.WaitStateAction>();
            while (true)
            {
                // The id sequence advances only when a node exists, and the loop stops at the
                // shorter input; e.g. 3 nodes and 2 ids give 2 waits, and the extra node is
                // ignored.
                var hasNode = nodesEnumerator.MoveNext();
                var hasId = hasNode && idsEnumerator.MoveNext();
                if (!hasNode || !hasId)
                {
                    break;
                }
                var so = nodesEnumerator.Current;
                actions.Add(new BRITEVEX.AnimationActions.StateMachine.WaitStateAction(idsEnumerator.Current, new AnimationActions.StateMachine.StateMachineSource(() => so.StateMachine)));
            }
            return new ParallelInterval(actions);
        }
    }
}
