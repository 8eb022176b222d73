// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.LowSoundAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public partial class LowSoundAction
    {
        public LowSoundAction() { }
        public LowSoundAction(global::Monosyne.Scene.V3.SoundPlayerNode arg0) { }
    }
}
