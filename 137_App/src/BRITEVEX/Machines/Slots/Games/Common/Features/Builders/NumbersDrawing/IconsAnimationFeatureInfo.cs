// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing.IconsAnimationFeatureInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing
{
    public partial class IconsAnimationFeatureInfo
    {
        /// <summary>What the icon's animation shows (a numbers drawing's NumbersDrawingInfo).</summary>
        public virtual object IconAnimationInfo { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo IconInfo { get; set; }
    }
}
