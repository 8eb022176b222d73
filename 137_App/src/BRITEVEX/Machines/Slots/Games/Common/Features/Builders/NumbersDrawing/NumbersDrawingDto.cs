// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing.NumbersDrawingDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing
{
    public partial class NumbersDrawingDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing.IconsAnimationFeatureDto
    {
        public virtual int FreeSpinAmount { get; set; }
    }
}
