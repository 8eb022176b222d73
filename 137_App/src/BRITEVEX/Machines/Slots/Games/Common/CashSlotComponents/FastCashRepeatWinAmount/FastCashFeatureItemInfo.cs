// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount.FastCashFeatureItemInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount
{
    public partial class FastCashFeatureItemInfo
    {
        public FastCashFeatureItemInfo() { }
        public FastCashFeatureItemInfo(dynamic iconId, dynamic position, dynamic icon, double iconValue) { }
    }
}
