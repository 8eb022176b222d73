// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FastCash.FastCashFeatureDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FastCash
{
    public partial class FastCashFeatureDataBuilder
    {
        public FastCashFeatureDataBuilder() { }
        public FastCashFeatureDataBuilder(int arg0, int[] arg1) { }
    }
}
