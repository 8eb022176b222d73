// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelMapping is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineReelMapping
    {
        public MultiEngineReelMapping() { }
        public virtual dynamic Bounds { get; set; }
        public MultiEngineReelMapping(global::Monosyne.Rectangle arg0, global::Monosyne.Size wheel, dynamic arg2) { }
        public virtual dynamic WinLinesMapping { get; set; }
    }
}
