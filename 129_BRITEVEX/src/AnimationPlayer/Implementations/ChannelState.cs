/*
 * Holds a channel status that can be changed. Every holder of the same object sees a change made
 * through SetStatus.
 */
namespace BRITEVEX.AnimationPlayer.Implementations
{
    using BRITEVEX.AnimationPlayer.Contracts;
    using BRITEVEX.AnimationPlayer.Types;

    public class ChannelState : IChannelState
    {
        private ChannelStatus _status;

        public ChannelState(ChannelStatus initialStatus)
        {
            _status = initialStatus;
        }

        public ChannelStatus Status { get { return _status; } }

        public void SetStatus(ChannelStatus status)
        {
            _status = status;
        }
    }
}
