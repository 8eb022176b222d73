// Stand-in written from the program's callers: GameNRE.Model.CashSlotBigIconCleaningComponent is used here but not held by this program.

namespace GameNRE.Model
{
    public partial class CashSlotBigIconCleaningComponent
    {
    }
}
