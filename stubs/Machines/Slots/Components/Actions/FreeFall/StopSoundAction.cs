// Stand-in written from the program's callers: Machines.Slots.Components.Actions.FreeFall.StopSoundAction is used here but not held by this program.

namespace Machines.Slots.Components.Actions.FreeFall
{
    public partial class StopSoundAction
    {
        public StopSoundAction() { }
        public StopSoundAction(dynamic scatterSound) { }
    }
}
