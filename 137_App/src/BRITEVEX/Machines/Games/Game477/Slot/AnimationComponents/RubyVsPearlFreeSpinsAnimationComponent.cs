// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game477.Slot.AnimationComponents.RubyVsPearlFreeSpinsAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game477.Slot.AnimationComponents
{
    public partial class RubyVsPearlFreeSpinsAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
