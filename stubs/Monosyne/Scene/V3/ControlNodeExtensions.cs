// Stand-in for the Monosyne engine's control lookups (Monosyne.Scene.V3): a node's control (the node itself when it is one,
// else the first control below it) and the action a control's state plays on entry.
using System.Linq;
using Monosyne.Actions.Interval;

namespace Monosyne.Scene.V3
{
    public static class ControlNodeExtensions
    {
        public static ControlNode FindByControl(this AbstractNode node) =>
            node as ControlNode ?? node.FindByType<ControlNode>().FirstOrDefault();

        /// <summary>The entry action of the control's state of that id (null when the machine has no such state).</summary>
        public static AbstractIntervalAction GetStateMachineAction(this ControlNode control, string stateId) =>
            control.StateMachine.FindStateById(stateId)?.EnterAction;
    }
}
