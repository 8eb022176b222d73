// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.CashSlotGrandJackpotShowWinPopupCommandBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder
{
    public partial class CashSlotGrandJackpotShowWinPopupCommandBuilder : global::BRITEVEX.Machines.Slots.Games.Common.SimplePopupCommandBuilder
    {
        public CashSlotGrandJackpotShowWinPopupCommandBuilder(string arg0) : base(arg0) { }
    }
}
