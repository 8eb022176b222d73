// Stand-in written from the program's callers: Sounds.PlaySoundAction is used here but not held by this program.

namespace Sounds
{
    public partial class PlaySoundAction
    {
        public PlaySoundAction() { }
        public PlaySoundAction(global::Monosyne.Scene.V3.SoundPlayerNode winSound) { }
    }
}
