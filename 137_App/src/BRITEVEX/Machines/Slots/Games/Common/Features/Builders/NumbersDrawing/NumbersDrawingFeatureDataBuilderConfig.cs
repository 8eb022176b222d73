// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing.NumbersDrawingFeatureDataBuilderConfig is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing
{
    public partial class NumbersDrawingFeatureDataBuilderConfig
    {
        public NumbersDrawingFeatureDataBuilderConfig() { }
        public NumbersDrawingFeatureDataBuilderConfig(int[] arg0, string arg1, string arg2, bool arg3) { }
    }
}
