// Stand-in written from the program's callers: Game490.Slot.BinGoldFishConstants is used here but not held by this program.

namespace Game490.Slot
{
    public partial class BinGoldFishConstants
    {
    }
}
