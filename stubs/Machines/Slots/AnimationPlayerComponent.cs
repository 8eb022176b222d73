// Stand-in written from the program's callers: Machines.Slots.AnimationPlayerComponent is used here but not held by this program.

namespace Machines.Slots
{
    public partial class AnimationPlayerComponent
    {
    }
}
