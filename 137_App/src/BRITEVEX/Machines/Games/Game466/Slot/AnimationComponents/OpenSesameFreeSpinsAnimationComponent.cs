// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents.OpenSesameFreeSpinsAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents
{
    public partial class OpenSesameFreeSpinsAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
