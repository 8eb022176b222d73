// Stand-in written from the program's callers: ReelsEngine.DefaultReelsConfig is used here but not held by this program.

namespace ReelsEngine
{
    public partial class DefaultReelsConfig
    {
        public DefaultReelsConfig() { }
        public DefaultReelsConfig(global::Monosyne.Vector2D slotBoundingBox, global::Monosyne.Vector2D symbolsSize, int slotColumns, int slotRows) { }
        public virtual global::BRITEVEX.Machines.Slots.Components.MultiEngine.SymbolTopMarginHolder ExtraSymbolOption { get; set; }
        public virtual global::Monosyne.Vector2D Offset { get; set; }
        public virtual int ReelCount { get; set; }
        public virtual void SetStopEasing(int i, global::System.Func<float, float, float, float> getElasticEaseInOut) { }
    }
}
