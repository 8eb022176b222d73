// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder.LineConfigContext is used here but not held by this program.
// What a win-lines builder knows when it picks the blink config: a free spin or not, an icon batch or not.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder
{
    public class LineConfigContext
    {
        public LineConfigContext(bool isFreeSpin, bool isIconBatch)
        {
            IsFreeSpin = isFreeSpin;
            IsIconBatch = isIconBatch;
        }

        public bool IsFreeSpin { get; }

        public bool IsIconBatch { get; }
    }
}
