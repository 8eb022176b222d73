// Stand-in written from the program's callers: Machines.Slots.Components.Animations.FreespinAnimationComponent is used here but not held by this program.

namespace Machines.Slots.Components.Animations
{
    public partial class FreespinAnimationComponent
    {
    }
}
