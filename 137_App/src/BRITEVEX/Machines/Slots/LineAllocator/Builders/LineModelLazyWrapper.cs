// Written from the program's callers: BRITEVEX.Machines.Slots.LineAllocator.Builders.LineModelLazyWrapper is used here but not held by this program.
// The machine's line model handed on before it is built: each call goes to the model the function gives at that time.
using System;
using Monosyne.Polyline;
using ReelsEngine.Lines;

namespace BRITEVEX.Machines.Slots.LineAllocator.Builders
{
    public partial class LineModelLazyWrapper : ILineModel
    {
        private readonly Func<ILineModel> _lineModel;

        public LineModelLazyWrapper(Func<ILineModel> lineModel)
        {
            _lineModel = lineModel;
        }

        public ColoringLine GetLine(int index) => _lineModel().GetLine(index);
        public PolylinePoints GetLineData(int index) => _lineModel().GetLineData(index);
        public ColoringLine GetSymbolBoundLine(int index) => _lineModel().GetSymbolBoundLine(index);
        public PolylinePoints GetSymbolBoundLineData(int index) => _lineModel().GetSymbolBoundLineData(index);
        public ColoringLine GetReelBoundLine(int reelIndex, int icon) => _lineModel().GetReelBoundLine(reelIndex, icon);
        public PolylinePoints GetReelBoundLineData(int reelIndex, int icon) => _lineModel().GetReelBoundLineData(reelIndex, icon);
    }
}
