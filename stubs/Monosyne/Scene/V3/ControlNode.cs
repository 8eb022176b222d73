// Stand-in for the Monosyne engine's control node: a container with a state machine (its visual states). Posting an
// event sends it to the machine; the async form completes when the state's action has played (or the handle is
// cancelled).
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Fsm;

namespace Monosyne.Scene.V3
{
    public class ControlNode : ContainerNode
    {
        public ControlNode(Game game) : base(game)
        {
        }

        public ControlNode(Game game, int drawOrder) : base(game, drawOrder)
        {
        }

        /// <summary>How long the state's entry plays, in milliseconds (0 for a state the machine lacks).</summary>
        public float FindStateDuration(string stateId) =>
            StateMachine.FindStateById(stateId)?.EnterAction?.DurationInMilliseconds ?? 0;

        /// <summary>The actions named so on the node and on every node under it, played together.</summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction CollectParallelAction(string actionName) =>
            new Monosyne.Actions.Interval.ParallelInterval(new AbstractNode[] { this }.Concat(Descendants())
                .Select(node => node.Actions.TryGetValue(actionName, out var action) ? action as Monosyne.Actions.Interval.AbstractIntervalAction : null)
                .Where(action => action != null));

        public Task PostStateMachineEventAsync(string eventName, CancellationToken crossSceneHandle = default(CancellationToken))
        {
            PostStateMachineEvent(eventName);
            var action = StateMachine.ActiveState.EnterAction;
            var framePulse = Game?.FramePulse;
            if (action == null || action.IsDone || framePulse == null || crossSceneHandle.IsCancellationRequested)
                return Task.CompletedTask;
            var played = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            System.Action<float> check = null;
            check = _ =>
            {
                if (action.IsDone || crossSceneHandle.IsCancellationRequested || StateMachine.ActiveState.EnterAction != action)
                {
                    framePulse.FramePulsate -= check;
                    played.TrySetResult(true);
                }
            };
            framePulse.FramePulsate += check;
            return played.Task;
        }

        /// <summary>Sends the machine to the state of that id.</summary>
        public void ToState(string stateId)
        {
            StateMachine.SendEvent(new Event(stateId));
        }

        /// <summary>Raised when the control's machine goes to another state.</summary>
        public event System.Action StateChanged
        {
            add => StateMachine.ActiveStateChanged += value;
            remove => StateMachine.ActiveStateChanged -= value;
        }

        /// <summary>Whether the machine is in the state.</summary>
        public bool IsInState(string stateId) => StateMachine.ActiveState.Id == stateId;
    }
}
