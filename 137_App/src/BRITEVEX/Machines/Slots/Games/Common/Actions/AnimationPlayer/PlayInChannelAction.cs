// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.PlayInChannelAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer
{
    public partial class PlayInChannelAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public PlayInChannelAction() { }
        public PlayInChannelAction(string externalBonusGameChannelId, dynamic arg1, global::BRITEVEX.AnimationPlayer.Contracts.IChannelControllable animationPlayer) { }
        public PlayInChannelAction(string machineId, global::Monosyne.Actions.SeriesAction channelAction, global::BRITEVEX.AnimationPlayer.Contracts.IChannelControllable animationPlayer, bool showAll) { }
    }
}
