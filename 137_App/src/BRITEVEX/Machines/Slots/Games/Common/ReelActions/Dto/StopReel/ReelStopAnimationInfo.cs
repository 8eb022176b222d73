// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo is used here but not held by this program.
// How one reel stops: the reel (its icons, stop delay and sound, whether it is anticipated in the config and is to stop),
// its acceleration while anticipating (speed, time to accelerate, how long it keeps spinning, sound), its highlight
// (the icon lit and where it is among the reel's icons) and the trigger icon it waits on.
namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class ReelStopAnimationInfo
    {
        public virtual AccelerationInfo Acceleration { get; set; }
        public virtual HighlightInfo Highlight { get; set; }
        public virtual ReelInfo Reel { get; set; }
        public virtual TriggerIconInfo TriggerIcon { get; set; }

        public partial class AccelerationInfo
        {
            public AccelerationInfo(global::Monosyne.Vector2D reelSpeed, int accelerateTime, int accelerationDuration, global::Monosyne.Scene.V3.SoundPlayerNode accelerationSound)
            {
                ReelSpeed = reelSpeed;
                AccelerateTime = accelerateTime;
                AccelerationDuration = accelerationDuration;
                AccelerationSound = accelerationSound;
            }

            public virtual global::Monosyne.Vector2D ReelSpeed { get; }
            public virtual int AccelerateTime { get; }
            public virtual int AccelerationDuration { get; }
            public virtual global::Monosyne.Scene.V3.SoundPlayerNode AccelerationSound { get; }
            public virtual bool IsAcceleratedNow { get; set; }
        }

        public partial class HighlightInfo
        {
            public HighlightInfo(int iconPositionInReelIcons, int iconIndex)
            {
                IconPositionInReelIcons = iconPositionInReelIcons;
                IconIndex = iconIndex;
            }

            public virtual int IconPositionInReelIcons { get; }
            public virtual int IconIndex { get; }
        }

        public partial class ReelInfo
        {
            public ReelInfo(int reel, int[] reelIcons, int delay, bool isAnticipatedInConfig, global::Monosyne.Scene.V3.SoundPlayerNode stopSound, bool shouldStopReel)
            {
                ReelNumber = reel;
                ReelIcons = reelIcons;
                Delay = delay;
                IsAnticipatedInConfig = isAnticipatedInConfig;
                StopSound = stopSound;
                ShouldStop = shouldStopReel;
            }

            public virtual int ReelNumber { get; set; }
            public virtual int[] ReelIcons { get; set; }
            public virtual int Delay { get; set; }
            public virtual bool IsAnticipatedInConfig { get; set; }
            public virtual global::Monosyne.Scene.V3.SoundPlayerNode StopSound { get; set; }
            public virtual bool ShouldStop { get; set; }
        }

        public partial class TriggerIconInfo
        {
            public virtual int IconIndex { get; set; }
            public virtual int IconPositionInConfig { get; set; }
        }
    }
}
