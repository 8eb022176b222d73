// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.WaitForChannelStopAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer
{
    public partial class WaitForChannelStopAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public WaitForChannelStopAction() { }
        public WaitForChannelStopAction(string channelName, global::BRITEVEX.AnimationPlayer.Contracts.IChannelControllable animationPlayer) { }
    }
}
