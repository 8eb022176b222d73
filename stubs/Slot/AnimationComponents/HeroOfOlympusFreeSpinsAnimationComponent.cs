// Stand-in written from the program's callers: Slot.AnimationComponents.HeroOfOlympusFreeSpinsAnimationComponent is used here but not held by this program.

namespace Slot.AnimationComponents
{
    public partial class HeroOfOlympusFreeSpinsAnimationComponent
    {
    }
}
