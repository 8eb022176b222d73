// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.AnimationPlayerComponent, the slot's
// animation player (its channels play on the game's frame pulse); components take its player in their constructors
// (DefaultSlotStateComponent, AnticipationComponent), so it is made with the component. Channel logs go to the machine's log,
// but for the channels a machine names as without logs.
using System.Collections.Generic;
using BRITEVEX.AnimationPlayer.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer
{
    public partial class AnimationPlayerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase, IAnimationPlayerLogger
    {
        private static readonly XLog.Logger _log = XLog.LogManager.Default.GetLogger("AnimationPlayer");
        private readonly HashSet<string> _channelsWithoutLogs = new HashSet<string>();

        public AnimationPlayerComponent(global::Monosyne.Game game)
        {
            AnimationPlayer = new global::BRITEVEX.AnimationPlayer.Implementations.AnimationPlayer(game.FramePulse, 1, this);
        }

        public virtual IChannelControllable AnimationPlayer { get; set; }

        public virtual void DisableLogsOfChannels(string[] channelsWithoutLogs) => _channelsWithoutLogs.UnionWith(channelsWithoutLogs);

        public virtual void PlayAnimationAndSubscribe(string popup, global::Monosyne.Actions.Interval.AbstractIntervalAction arg1, global::System.Action<dynamic> arg2) { }

        void IAnimationPlayerLogger.Log(string logText) => _log.Debug(logText);

        void IAnimationPlayerLogger.LogChannel(string logText, string channelId)
        {
            if (!_channelsWithoutLogs.Contains(channelId))
                _log.Debug($"{channelId}: {logText}");
        }
    }
}
