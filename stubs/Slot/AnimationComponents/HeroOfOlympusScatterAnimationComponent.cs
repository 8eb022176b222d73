// Stand-in written from the program's callers: Slot.AnimationComponents.HeroOfOlympusScatterAnimationComponent is used here but not held by this program.

namespace Slot.AnimationComponents
{
    public partial class HeroOfOlympusScatterAnimationComponent
    {
    }
}
