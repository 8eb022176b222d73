// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.PlaySoundLoopedAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public partial class PlaySoundLoopedAction
    {
        public PlaySoundLoopedAction() { }
        public PlaySoundLoopedAction(global::Monosyne.Scene.V3.SoundPlayerNode arg0) { }
    }
}
