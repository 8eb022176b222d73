// Stand-in written from the program's callers: Sounds.StopSoundAction is used here but not held by this program.

namespace Sounds
{
    public partial class StopSoundAction
    {
        public StopSoundAction() { }
        public StopSoundAction(global::Monosyne.Scene.V3.SoundPlayerNode winSound) { }
    }
}
