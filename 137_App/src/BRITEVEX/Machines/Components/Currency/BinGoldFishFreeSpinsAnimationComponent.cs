// Stand-in written from the program's callers: BRITEVEX.Machines.Components.Currency.BinGoldFishFreeSpinsAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Components.Currency
{
    public partial class BinGoldFishFreeSpinsAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
