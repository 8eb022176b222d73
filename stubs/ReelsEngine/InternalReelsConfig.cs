// Stand-in written from the program's callers: ReelsEngine.InternalReelsConfig is used here but not held by this program.
// The reel engine's own copy of a machine's reels config (ReelsEngine.IReelsConfig: reels, lines, slot and symbol size,
// offset) with the extra lines it keeps beyond the visible ones; machines' subclasses change the lines, size and easing.

namespace ReelsEngine
{
    public partial class InternalReelsConfig : global::ReelsEngine.IReelsConfig
    {
        public InternalReelsConfig() { }

        public InternalReelsConfig(global::ReelsEngine.IReelsConfig config, int additionalLines)
        {
            AdditionalLines = additionalLines;
            if (config == null)
                return;
            ReelCount = config.ReelCount;
            LineCount = config.LineCount;
            Offset = config.Offset;
            SymbolSize = config.SymbolSize;
            if (config.SlotSize is global::Monosyne.Vector2D slotSize)
                SlotSize = slotSize;
        }

        public virtual int AdditionalLines { get; set; }
        public virtual global::System.Func<float, float, float, float> GetStopEasing(int reelIndex) => default;
        public virtual int LineCount { get; set; }
        public virtual dynamic Offset { get; set; }
        public virtual int ReelCount { get; set; }
        public virtual global::Monosyne.Vector2D SlotSize { get; set; }
        public virtual dynamic SymbolSize { get; set; }

        dynamic global::ReelsEngine.IReelsConfig.SlotSize
        {
            get => SlotSize;
            set => SlotSize = value;
        }
    }
}
