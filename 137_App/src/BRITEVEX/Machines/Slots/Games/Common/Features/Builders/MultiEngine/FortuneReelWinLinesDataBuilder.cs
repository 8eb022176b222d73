// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine.FortuneReelWinLinesDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine
{
    public partial class FortuneReelWinLinesDataBuilder
    {
        public FortuneReelWinLinesDataBuilder() { }
        public FortuneReelWinLinesDataBuilder(dynamic arg0) { }
    }
}
