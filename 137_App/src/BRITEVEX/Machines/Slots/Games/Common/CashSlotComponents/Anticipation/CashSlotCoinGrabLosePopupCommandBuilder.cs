// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation.CashSlotCoinGrabLosePopupCommandBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation
{
    public partial class CashSlotCoinGrabLosePopupCommandBuilder : global::BRITEVEX.Machines.Slots.Games.Common.SimplePopupCommandBuilder
    {
        public CashSlotCoinGrabLosePopupCommandBuilder(string arg0) : base(arg0) { }
    }
}
