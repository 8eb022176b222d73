// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.StickyIcons.StickyIconsFeatureModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.StickyIcons
{
    public partial class StickyIconsFeatureModelDto
    {
        public virtual global::System.Collections.Generic.IEnumerable<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> PreviousStickyIcons { get; set; }
        public virtual global::System.Collections.Generic.IEnumerable<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> StickyIcons { get; set; }
    }
}
