// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class ReelStopAnimationInfo
    {
        public virtual dynamic Acceleration { get; set; }
        public virtual dynamic Highlight { get; set; }
        public virtual dynamic Reel { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.TriggerIconInfo TriggerIcon { get; set; }

        public partial class AccelerationInfo
        {
            public AccelerationInfo() { }
            public AccelerationInfo(global::Monosyne.Vector2D arg0, int acceleratedDuration, int continueDurationAnticipating, global::Monosyne.Scene.V3.SoundPlayerNode anticipationSound) { }
        }

        public partial class HighlightInfo
        {
        }

        public partial class ReelInfo
        {
            public ReelInfo() { }
            public virtual bool IsAnticipatedInConfig { get; set; }
            public virtual dynamic ReelIcons { get; set; }
            public ReelInfo(int reel, int[] reelIcons, int delay, dynamic arg3, dynamic stopSound, bool shouldStopReel) { }
            public virtual int ReelNumber { get; set; }
        }

        public partial class TriggerIconInfo
        {
            public virtual int IconIndex { get; set; }
            public virtual dynamic IconPositionInConfig { get; set; }
        }
    }
}
