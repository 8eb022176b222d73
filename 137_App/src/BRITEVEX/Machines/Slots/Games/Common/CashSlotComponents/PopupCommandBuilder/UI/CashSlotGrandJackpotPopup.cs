// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI.CashSlotGrandJackpotPopup is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI
{
    public partial class CashSlotGrandJackpotPopup
    {
    }
}
