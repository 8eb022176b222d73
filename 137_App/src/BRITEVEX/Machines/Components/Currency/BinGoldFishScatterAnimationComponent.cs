// Stand-in written from the program's callers: BRITEVEX.Machines.Components.Currency.BinGoldFishScatterAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Components.Currency
{
    public partial class BinGoldFishScatterAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
