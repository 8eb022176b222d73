// Stand-in written from the program's callers: Machines.Slots.Components.MultiEngine.WinLinesMapping is used here but not held by this program.

namespace Machines.Slots.Components.MultiEngine
{
    public partial class WinLinesMapping
    {
        public WinLinesMapping() { }
        public WinLinesMapping(int arg0, int linesCount) { }
    }
}
