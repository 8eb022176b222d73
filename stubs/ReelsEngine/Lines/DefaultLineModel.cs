// Stand-in for the reel engine's line model (ReelsEngine.Lines.DefaultLineModel): a machine's win lines, its symbols'
// outlines (reel by reel) and its reels' outlines, from the polyline sheets its config gives, drawn at the line width given.
using System.Linq;
using Monosyne;
using Monosyne.Polyline;

namespace ReelsEngine.Lines
{
    public partial class DefaultLineModel : global::ReelsEngine.Lines.ILineModel
    {
        private readonly PolylineSheet _lines;
        private readonly PolylineSheet _symbols;
        private readonly PolylineSheet _reels;
        private readonly int _lineWidth;

        public DefaultLineModel() { }

        public DefaultLineModel(PolylineSheet polylineSheet, PolylineSheet symbolsBounds, PolylineSheet reelsBounds, int lineWidth)
        {
            _lines = polylineSheet;
            _symbols = symbolsBounds;
            _reels = reelsBounds;
            _lineWidth = lineWidth;
        }

        public virtual ColoringLine GetLine(int index) => ToLine(GetLineData(index));
        public virtual PolylinePoints GetLineData(int index) => At(_lines, index);
        public virtual ColoringLine GetSymbolBoundLine(int index) => ToLine(GetSymbolBoundLineData(index));
        public virtual PolylinePoints GetSymbolBoundLineData(int index) => At(_symbols, index);
        public virtual ColoringLine GetReelBoundLine(int reelIndex, int icon) => ToLine(GetReelBoundLineData(reelIndex, icon));
        public virtual PolylinePoints GetReelBoundLineData(int reelIndex, int icon) => At(_reels, reelIndex);

        private static PolylinePoints At(PolylineSheet sheet, int index) =>
            sheet != null && index >= 0 && index < sheet.Lines.Length ? sheet.Lines[index] : null;

        private ColoringLine ToLine(PolylinePoints points) =>
            points == null ? null : new ColoringLine(points.Points.Select(p => p.Color).FirstOrDefault(), points.ToLine(_lineWidth));
    }
}
