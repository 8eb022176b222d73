// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class WinLinesMapping
    {
        public WinLinesMapping() { }
        public virtual bool HasValue { get; set; }
        public virtual dynamic Value { get; set; }
        public WinLinesMapping(int initialLines, int correctedLines) { }
    }
}
