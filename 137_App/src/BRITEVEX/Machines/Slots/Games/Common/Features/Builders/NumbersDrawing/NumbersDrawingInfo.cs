// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing.NumbersDrawingInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing
{
    public partial class NumbersDrawingInfo
    {
        public virtual string NumberDrawingType { get; set; }
        public virtual int NumberToDraw { get; set; }
    }
}
