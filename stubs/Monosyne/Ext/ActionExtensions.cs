// Stand-in for the Monosyne engine's way of running an action on a node: the action is begun and stepped on the game's
// frame pulse until it is done. The task form gives true when it played to its end, false when the token stopped it
// (it is then ended where it is).
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Scene.V3;

namespace Monosyne.Ext
{
    public static class ActionExtensions
    {
        public static void StartAction(this AbstractNode node, AbstractAction action)
        {
            StartActionAsync(node, action, CancellationToken.None);
        }

        public static Task<bool> StartActionAsync(this AbstractNode node, AbstractAction action)
        {
            return StartActionAsync(node, action, CancellationToken.None);
        }

        public static Task<bool> StartActionAsync(this AbstractNode node, AbstractAction action, CancellationToken cancellationToken)
        {
            var played = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            var framePulse = node.Game?.FramePulse;
            action.Begin();
            if (framePulse == null)
            {
                action.End();
                played.TrySetResult(true);
                return played.Task;
            }
            Action<float> step = null;
            step = frameTimeMs =>
            {
                if (cancellationToken.IsCancellationRequested || node.IsDisposed)
                {
                    framePulse.FramePulsate -= step;
                    if (!action.IsDone)
                        action.End();
                    played.TrySetResult(false);
                    return;
                }
                if (action.IsDone || action.Step(frameTimeMs))
                {
                    framePulse.FramePulsate -= step;
                    played.TrySetResult(true);
                }
            };
            framePulse.FramePulsate += step;
            return played.Task;
        }
    }
}
