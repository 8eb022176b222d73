/*
 * Creates channels for the pool, all bound to the same frame pulse given at construction.
 */
namespace BRITEVEX.AnimationPlayer.Implementations
{
    using Monosyne;
    using BRITEVEX.AnimationPlayer.Contracts;

    public class ChannelPoolObjectProvider : IPoolObjectProvider<IChannel>
    {
        private readonly IFramePulse _framePulse;

        public ChannelPoolObjectProvider(IFramePulse framePulse)
        {
            _framePulse = framePulse;
        }

        public IChannel Create()
        {
            return new Channel(_framePulse);
        }
    }
}
