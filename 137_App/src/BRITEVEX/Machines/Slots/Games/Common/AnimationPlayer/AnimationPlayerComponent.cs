// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.AnimationPlayerComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer
{
    public partial class AnimationPlayerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual global::BRITEVEX.AnimationPlayer.Contracts.IChannelControllable AnimationPlayer { get; set; }
        public virtual void DisableLogsOfChannels(string[] channelsWithoutLogs) { }
        public virtual void PlayAnimationAndSubscribe(string popup, global::Monosyne.Actions.Interval.AbstractIntervalAction arg1, global::System.Action<dynamic> arg2) { }
    }
}
