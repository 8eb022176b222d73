// Stand-in for the Monosyne engine's wait for a control's scene event (Monosyne.Scene.V3): the trigger posts to the
// control's state machine, and the scene raises the event when the state it went to has played; the wait ends then
// (or when the handle is cancelled).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Monosyne.Scene.V3
{
    public static class ControlNodeEventExtensions
    {
        public static Task WaitForEvent(this ControlNode node, string eventName, CancellationToken token, Action trigger)
        {
            trigger();
            var action = node.StateMachine.ActiveState.EnterAction;
            var framePulse = node.Game?.FramePulse;
            if (action == null || action.IsDone || framePulse == null || token.IsCancellationRequested)
                return Task.CompletedTask;
            var raised = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Action<float> check = null;
            check = _ =>
            {
                if (action.IsDone || token.IsCancellationRequested || node.StateMachine.ActiveState.EnterAction != action)
                {
                    framePulse.FramePulsate -= check;
                    raised.TrySetResult(true);
                }
            };
            framePulse.FramePulsate += check;
            return raised.Task;
        }
    }
}
