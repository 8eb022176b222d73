// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.StopSoundAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public partial class StopSoundAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public StopSoundAction() { }
        public StopSoundAction(global::Monosyne.Scene.V3.SoundPlayerNode sound) { }
    }
}
