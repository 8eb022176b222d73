// Stand-in written from the program's callers: Slots.Games.Common.CashSlotComponents.FastCash.CashSlotFastCashFeatureDataBuilder is used here but not held by this program.

namespace Slots.Games.Common.CashSlotComponents.FastCash
{
    public partial class CashSlotFastCashFeatureDataBuilder
    {
        public CashSlotFastCashFeatureDataBuilder() { }
        public CashSlotFastCashFeatureDataBuilder(int reelEngineIndex, dynamic iconIndexes) { }
    }
}
