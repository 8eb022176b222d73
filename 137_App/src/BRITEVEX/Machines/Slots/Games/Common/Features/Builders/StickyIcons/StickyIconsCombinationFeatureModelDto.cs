// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.StickyIcons.StickyIconsCombinationFeatureModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.StickyIcons
{
    public partial class StickyIconsCombinationFeatureModelDto
    {
        public virtual global::System.Collections.Generic.IEnumerable<global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.StickyIcons.StickyIconsCombinationInfo> NewStickyIcons { get; set; }
        public virtual global::System.Collections.Generic.IEnumerable<global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.StickyIcons.StickyIconsCombinationInfo> StickyIcons { get; set; }
    }
}
