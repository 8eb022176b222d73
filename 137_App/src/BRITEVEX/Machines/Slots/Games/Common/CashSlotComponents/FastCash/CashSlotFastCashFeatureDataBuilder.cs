// The cash slots' fast cash data builder (BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash.CashSlotFastCashFeatureDataBuilder),
// written from its caller (machine 480's fast cash set makes one an engine): the fast cash data builder of one engine's
// fast cash icons.
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FastCash;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash
{
    public class CashSlotFastCashFeatureDataBuilder : FastCashFeatureDataBuilder
    {
        public CashSlotFastCashFeatureDataBuilder(int reelEngineIndex, int[] iconIndexes) : base(reelEngineIndex, iconIndexes)
        {
        }
    }
}
