// Stand-in written from the program's callers: BRITEVEX.Machines.Components.Currency.BinGoldFishStartFreeSpinPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Components.Currency
{
    public partial class BinGoldFishStartFreeSpinPopupBuilder : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder
    {
    }
}
