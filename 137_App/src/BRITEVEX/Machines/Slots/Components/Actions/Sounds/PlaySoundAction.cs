// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.PlaySoundAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public partial class PlaySoundAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public PlaySoundAction() { }
        public PlaySoundAction(global::Monosyne.Scene.V3.SoundPlayerNode sound) { }
    }
}
