// Stand-in for the Monosyne engine's state machine events posted to a scene's root (Monosyne.Scene.V3): a root that is
// a control posts them to its state machine and the task ends when the state's entry has played; a root without a
// state machine has nothing to play.
using System.Threading.Tasks;

namespace Monosyne.Scene.V3
{
    public static class StateMachineNodeExtensions
    {
        public static Task PostStateMachineEventAsync(this ContainerNode node, string eventName) =>
            node is ControlNode control ? control.PostStateMachineEventAsync(eventName) : Task.CompletedTask;
    }
}
