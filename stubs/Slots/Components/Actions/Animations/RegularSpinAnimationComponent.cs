// Stand-in written from the program's callers: Slots.Components.Actions.Animations.RegularSpinAnimationComponent is used here but not held by this program.

namespace Slots.Components.Actions.Animations
{
    public partial class RegularSpinAnimationComponent
    {
    }
}
