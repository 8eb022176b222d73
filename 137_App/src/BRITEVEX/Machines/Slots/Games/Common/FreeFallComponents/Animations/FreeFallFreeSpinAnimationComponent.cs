// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Animations.FreeFallFreeSpinAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Animations
{
    public partial class FreeFallFreeSpinAnimationComponent
    {
    }
}
