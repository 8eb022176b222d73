// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing.IconsAnimationFeatureDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing
{
    public partial class IconsAnimationFeatureDto
    {
        public virtual global::System.Collections.Generic.IReadOnlyList<IconsAnimationFeatureInfo> IconAnimationInfos { get; set; } = new IconsAnimationFeatureInfo[0];
    }
}
