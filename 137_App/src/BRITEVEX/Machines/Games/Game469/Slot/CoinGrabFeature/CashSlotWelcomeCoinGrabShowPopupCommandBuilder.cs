// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature.CashSlotWelcomeCoinGrabShowPopupCommandBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature
{
    public partial class CashSlotWelcomeCoinGrabShowPopupCommandBuilder : global::BRITEVEX.Machines.Slots.Games.Common.SimplePopupCommandBuilder
    {
        public CashSlotWelcomeCoinGrabShowPopupCommandBuilder(string arg0) : base(arg0) { }
    }
}
