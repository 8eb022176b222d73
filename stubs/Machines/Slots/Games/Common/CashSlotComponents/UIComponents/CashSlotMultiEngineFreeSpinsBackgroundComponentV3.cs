// Stand-in written from the program's callers: Machines.Slots.Games.Common.CashSlotComponents.UIComponents.CashSlotMultiEngineFreeSpinsBackgroundComponentV3 is used here but not held by this program.

namespace Machines.Slots.Games.Common.CashSlotComponents.UIComponents
{
    public partial class CashSlotMultiEngineFreeSpinsBackgroundComponentV3
    {
    }
}
