// Stand-in written from the program's callers: Monosyne.Scene.V3.DefaultReelSoundModel is used here but not held by this program.

namespace Monosyne.Scene.V3
{
    public partial class DefaultReelSoundModel : global::ReelsEngine.IReelSoundModel
    {
        public DefaultReelSoundModel() { }
        public DefaultReelSoundModel(global::Monosyne.Scene.V3.SoundPlayerNode[] reelStopSounds, global::Monosyne.Scene.V3.SoundPlayerNode startSound, global::Monosyne.Scene.V3.SoundPlayerNode winSound, global::Monosyne.Scene.V3.SoundPlayerNode[] anticipatorSounds, global::Monosyne.Scene.V3.SoundPlayerNode speedUpSound) { }
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode GetAnticipatorSound(int reel, int iconIndex) => default;
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode GetStartSpinSound() => default;
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode GetWinSound() => default;
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode GetReelAccelerationSound() => default;
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode GetStopReelSound(int reel) => default;
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode[] GetStopReelSounds() => default;
    }
}
