// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.SymbolTopMarginHolder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class SymbolTopMarginHolder
    {
        public virtual global::Monosyne.Vector2D MarginSize { get; set; }
        public virtual global::Monosyne.Vector2D SymbolSlotSizeWithoutTopMarginSize { get; set; }
    }
}
