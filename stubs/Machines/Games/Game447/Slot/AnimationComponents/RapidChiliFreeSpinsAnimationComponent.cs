// Stand-in written from the program's callers: Machines.Games.Game447.Slot.AnimationComponents.RapidChiliFreeSpinsAnimationComponent is used here but not held by this program.

namespace Machines.Games.Game447.Slot.AnimationComponents
{
    public partial class RapidChiliFreeSpinsAnimationComponent
    {
    }
}
