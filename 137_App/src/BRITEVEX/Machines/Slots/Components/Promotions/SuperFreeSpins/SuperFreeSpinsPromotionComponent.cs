// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.SuperFreeSpins.SuperFreeSpinsPromotionComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Promotions.SuperFreeSpins
{
    public partial class SuperFreeSpinsPromotionComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
