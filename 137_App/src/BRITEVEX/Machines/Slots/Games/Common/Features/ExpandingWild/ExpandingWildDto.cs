// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.ExpandingWildDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild
{
    public partial class ExpandingWildDto
    {
        public ExpandingWildDto() { }
        public ExpandingWildDto(dynamic wildIcon, dynamic hacks) { }
    }
}
