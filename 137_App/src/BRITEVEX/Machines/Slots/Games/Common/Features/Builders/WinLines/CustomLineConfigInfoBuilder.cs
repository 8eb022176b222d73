// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.CustomLineConfigInfoBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines
{
    public partial class CustomLineConfigInfoBuilder
    {
        public CustomLineConfigInfoBuilder() { }
        public CustomLineConfigInfoBuilder(int blinkDuration, int arg1) { }
    }
}
