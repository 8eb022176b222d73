// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing.IconsAnimationFeatureInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing
{
    public partial class IconsAnimationFeatureInfo
    {
        public virtual dynamic IconAnimationInfo { get; set; }
        public virtual dynamic IconInfo { get; set; }
    }
}
