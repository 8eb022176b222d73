// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.FadeStopSoundAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public partial class FadeStopSoundAction
    {
        public FadeStopSoundAction() { }
        public FadeStopSoundAction(dynamic arg0) { }
    }
}
