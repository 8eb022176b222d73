// Stand-in written from the program's callers: Components.Animations.RegularSpinAnimationComponent is used here but not held by this program.

namespace Components.Animations
{
    public partial class RegularSpinAnimationComponent
    {
    }
}
