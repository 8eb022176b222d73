// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents.RiseOfTheTigerFreeSpinsAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents
{
    public partial class RiseOfTheTigerFreeSpinsAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
