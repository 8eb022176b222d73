// Stand-in written from the program's callers: ReelsEngine.IReelsConfig is used here but not held by this program.

namespace ReelsEngine
{
    public partial interface IReelsConfig
    {
        int LineCount { get; set; }
        dynamic Offset { get; set; }
        int ReelCount { get; set; }
        dynamic SlotSize { get; set; }
        dynamic SymbolSize { get; set; }
    }
}
