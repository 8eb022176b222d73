// Stand-in written from the program's callers: ReelsEngine.IReelSoundModel is used here but not held by this program.

namespace ReelsEngine
{
    public partial interface IReelSoundModel
    {
        global::Monosyne.Scene.V3.SoundPlayerNode GetAnticipatorSound(int reel, int anticipator);
        global::Monosyne.Scene.V3.SoundPlayerNode GetReelAccelerationSound();
        global::Monosyne.Scene.V3.SoundPlayerNode GetStartSpinSound();
        global::Monosyne.Scene.V3.SoundPlayerNode GetStopReelSound(int reel);
        global::Monosyne.Scene.V3.SoundPlayerNode[] GetStopReelSounds();
        global::Monosyne.Scene.V3.SoundPlayerNode GetWinSound();
    }
}
