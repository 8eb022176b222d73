// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.PlayInTemporaryChannelAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer
{
    public partial class PlayInTemporaryChannelAction
    {
        public PlayInTemporaryChannelAction() { }
        public PlayInTemporaryChannelAction(dynamic arg0, global::BRITEVEX.AnimationPlayer.Contracts.IChannelControllable animationPlayer, bool arg2) { }
    }
}
