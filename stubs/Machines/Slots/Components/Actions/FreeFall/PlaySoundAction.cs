// Stand-in written from the program's callers: Machines.Slots.Components.Actions.FreeFall.PlaySoundAction is used here but not held by this program.

namespace Machines.Slots.Components.Actions.FreeFall
{
    public partial class PlaySoundAction
    {
        public PlaySoundAction() { }
        public PlaySoundAction(dynamic scatterSound) { }
    }
}
