// Stand-in for the Monosyne engine's state-machine events on a container (Monosyne.Scene.V3): a container that is a
// control posts the event to its state machine; one without a machine has nothing to play.
using System.Threading;
using System.Threading.Tasks;

namespace Monosyne.Scene.V3
{
    public static class ContainerNodeStateMachineExtensions
    {
        public static Task PostStateMachineEventAsync(this ContainerNode node, string eventName, CancellationToken crossSceneHandle = default(CancellationToken)) =>
            node is ControlNode control ? control.PostStateMachineEventAsync(eventName, crossSceneHandle) : Task.CompletedTask;

        /// <summary>The same for any node (a node that is no control has no state machine).</summary>
        public static Task PostStateMachineEventAsync(this AbstractNode node, string eventName, CancellationToken crossSceneHandle = default(CancellationToken)) =>
            node is ControlNode control ? control.PostStateMachineEventAsync(eventName, crossSceneHandle) : Task.CompletedTask;
    }
}
