// Stand-in written from the program's callers: Components.Animations.FreespinAnimationComponent is used here but not held by this program.

namespace Components.Animations
{
    public partial class FreespinAnimationComponent
    {
    }
}
