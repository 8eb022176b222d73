// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.CustomLineConfigInfoBuilder is used here but not held by this program.
// A line config of the blink duration and count the machine gives.
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines
{
    public partial class CustomLineConfigInfoBuilder : ILineInfoBuilder
    {
        private readonly int _blinkDuration;
        private readonly int _blinkIterations;

        public CustomLineConfigInfoBuilder(int blinkDuration, int blinkIterations)
        {
            _blinkDuration = blinkDuration;
            _blinkIterations = blinkIterations;
        }

        public LineConfigInfo Build() => new LineConfigInfo(_blinkDuration, _blinkIterations);
    }
}
