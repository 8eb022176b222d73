using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AnimationPlayer.Contracts;

namespace BRITEVEX.AnimationPlayer
{
    /// <summary>The channel wait (AnimationPlayerExtentions.WaitForChannelFinished) with no token: until the channel finishes.</summary>
    public static class AnimationPlayerWaitExtensions
    {
        public static Task WaitForChannelFinished(this IChannelControllable animationPlayer, string channelId) =>
            animationPlayer.WaitForChannelFinished(channelId, CancellationToken.None);
    }
}
