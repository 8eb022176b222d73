// Stand-in written from the program's callers: Monosyne.Scene.V3.DefaultReelSoundModel is used here but not held by this program.

namespace Monosyne.Scene.V3
{
    public partial class DefaultReelSoundModel : global::ReelsEngine.IReelSoundModel
    {
        public DefaultReelSoundModel() { }
        public DefaultReelSoundModel(global::Monosyne.Scene.V3.SoundPlayerNode[] reelStopSounds, global::Monosyne.Scene.V3.SoundPlayerNode startSound, global::Monosyne.Scene.V3.SoundPlayerNode winSound, global::Monosyne.Scene.V3.SoundPlayerNode[] anticipatorSounds, global::Monosyne.Scene.V3.SoundPlayerNode speedUpSound)
        {
            _reelStopSounds = reelStopSounds;
            _startSound = startSound;
            _winSound = winSound;
            _speedUpSound = speedUpSound;
        }

        // The sounds it was made with, as the plans that play them ask for them.
        private readonly global::Monosyne.Scene.V3.SoundPlayerNode[] _reelStopSounds;
        private readonly global::Monosyne.Scene.V3.SoundPlayerNode _startSound, _winSound, _speedUpSound;
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode GetAnticipatorSound(int reel, int iconIndex) => default;
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode GetStartSpinSound() => _startSound;
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode GetWinSound() => _winSound;
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode GetReelAccelerationSound() => _speedUpSound;
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode GetStopReelSound(int reel) => _reelStopSounds != null && reel < _reelStopSounds.Length ? _reelStopSounds[reel] : null;
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode[] GetStopReelSounds() => _reelStopSounds;
    }
}
