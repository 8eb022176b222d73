// Stand-in written from the program's callers: Slots.Components.Animations.FreespinAnimationComponent is used here but not held by this program.

namespace Slots.Components.Animations
{
    public partial class FreespinAnimationComponent
    {
    }
}
