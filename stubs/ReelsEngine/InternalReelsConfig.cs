// Stand-in written from the program's callers: ReelsEngine.InternalReelsConfig is used here but not held by this program.

namespace ReelsEngine
{
    public partial class InternalReelsConfig
    {
        public InternalReelsConfig() { }
        public virtual int AdditionalLines { get; set; }
        public virtual global::System.Func<float, float, float, float> GetStopEasing(int reelIndex) => default;
        public InternalReelsConfig(global::ReelsEngine.IReelsConfig config, int arg1) { }
        public virtual int LineCount { get; set; }
        public virtual dynamic Offset { get; set; }
        public virtual int ReelCount { get; set; }
        public virtual global::Monosyne.Vector2D SlotSize { get; set; }
        public virtual dynamic SymbolSize { get; set; }
    }
}
