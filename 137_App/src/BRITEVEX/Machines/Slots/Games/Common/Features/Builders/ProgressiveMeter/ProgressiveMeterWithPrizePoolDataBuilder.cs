// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ProgressiveMeter.ProgressiveMeterWithPrizePoolDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ProgressiveMeter
{
    public partial class ProgressiveMeterWithPrizePoolDataBuilder
    {
        public ProgressiveMeterWithPrizePoolDataBuilder() { }
        public ProgressiveMeterWithPrizePoolDataBuilder(int arg0, int arg1) { }
    }
}
