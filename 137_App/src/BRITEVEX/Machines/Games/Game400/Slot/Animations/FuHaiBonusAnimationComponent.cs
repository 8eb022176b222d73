// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game400.Slot.Animations.FuHaiBonusAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game400.Slot.Animations
{
    public partial class FuHaiBonusAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
