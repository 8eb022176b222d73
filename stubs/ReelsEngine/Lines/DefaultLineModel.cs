// Stand-in written from the program's callers: ReelsEngine.Lines.DefaultLineModel is used here but not held by this program.

namespace ReelsEngine.Lines
{
    public partial class DefaultLineModel : global::ReelsEngine.Lines.ILineModel
    {
        public DefaultLineModel() { }
        public DefaultLineModel(dynamic polylineSheet, dynamic symbolsBounds, dynamic reelsBounds, int lineWidth) { }
        public virtual global::ReelsEngine.Lines.ColoringLine GetLine(int index) => default;
        public virtual global::Monosyne.Polyline.PolylinePoints GetLineData(int index) => default;
        public virtual global::ReelsEngine.Lines.ColoringLine GetSymbolBoundLine(int index) => default;
        public virtual global::Monosyne.Polyline.PolylinePoints GetSymbolBoundLineData(int index) => default;
        public virtual global::ReelsEngine.Lines.ColoringLine GetReelBoundLine(int reelIndex, int icon) => default;
        public virtual global::Monosyne.Polyline.PolylinePoints GetReelBoundLineData(int reelIndex, int icon) => default;
    }
}
