// Stand-in written from the program's callers: ReelsEngine.Lines.ILineModel is used here but not held by this program.

namespace ReelsEngine.Lines
{
    public partial interface ILineModel
    {
        global::ReelsEngine.Lines.ColoringLine GetLine(int index);
        global::Monosyne.Polyline.PolylinePoints GetLineData(int index);
        global::ReelsEngine.Lines.ColoringLine GetSymbolBoundLine(int index);
        global::Monosyne.Polyline.PolylinePoints GetSymbolBoundLineData(int index);
        /// <summary>The outline of a whole reel (a wild expanded over it), for the icon at the line's index on it.</summary>
        global::ReelsEngine.Lines.ColoringLine GetReelBoundLine(int reelIndex, int icon);
        global::Monosyne.Polyline.PolylinePoints GetReelBoundLineData(int reelIndex, int icon);
    }
}
