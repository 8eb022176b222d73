/*
 * Helpers that turn the end of an animation channel into a task the caller can await. One helper
 * queues an action, registers a finish callback and starts the channel. The other only waits on a
 * channel that may already be playing. Cancelling the token ends the wait normally instead of
 * throwing, so callers must check the token afterwards.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Types;

namespace BRITEVEX.AnimationPlayer
{
    public static class AnimationPlayerExtentions
    {
        public static async Task PlayAndWaitForChannelFinished(this IChannelControllable animationPlayer,
            string channelId, AbstractIntervalAction action, CancellationToken token = default(CancellationToken))
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            animationPlayer.AddInChannel(channelId, action);
            // The callback is registered before PlayChannel, so a finish that fires while the
            // channel is starting still completes the task.
            animationPlayer.RegisterOnChannelFinished(channelId, _ => taskCompletionSource.TrySetResult(true));
            animationPlayer.PlayChannel(channelId);
            using(token.Register(() => taskCompletionSource.TrySetResult(true)))
            {
                await taskCompletionSource.Task;
            }
        }

        public static async Task WaitForChannelFinished(this IChannelControllable animationPlayer, 
            string channelId, CancellationToken token)
        {
            var state = animationPlayer.GetChannelState(channelId).Status;

            // Idle and Disposed channels count as already finished, so the method returns without
            // registering a callback.
            if( state == ChannelStatus.Idle || state == ChannelStatus.Disposed ) {
                return;
            }
            
            var taskCompletionSource = new TaskCompletionSource<bool>();
            animationPlayer.RegisterOnChannelFinished(channelId, _ => taskCompletionSource.TrySetResult(true));
            using(token.Register(() => taskCompletionSource.TrySetResult(true))) { 
                await taskCompletionSource.Task;
            }
        }
    }
}
