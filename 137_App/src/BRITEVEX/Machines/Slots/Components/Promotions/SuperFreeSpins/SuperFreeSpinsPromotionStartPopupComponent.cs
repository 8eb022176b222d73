// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.SuperFreeSpins.SuperFreeSpinsPromotionStartPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Promotions.SuperFreeSpins
{
    public partial class SuperFreeSpinsPromotionStartPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
