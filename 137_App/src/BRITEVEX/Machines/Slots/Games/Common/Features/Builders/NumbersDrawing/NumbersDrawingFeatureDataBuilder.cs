// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing.NumbersDrawingFeatureDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing
{
    public partial class NumbersDrawingFeatureDataBuilder
    {
        public NumbersDrawingFeatureDataBuilder() { }
        public NumbersDrawingFeatureDataBuilder(dynamic arg0) { }
    }
}
