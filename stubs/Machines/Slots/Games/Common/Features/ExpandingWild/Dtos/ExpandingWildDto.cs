// Stand-in written from the program's callers: Machines.Slots.Games.Common.Features.ExpandingWild.Dtos.ExpandingWildDto is used here but not held by this program.

namespace Machines.Slots.Games.Common.Features.ExpandingWild.Dtos
{
    public partial class ExpandingWildDto
    {
        public ExpandingWildDto() { }
        public ExpandingWildDto(dynamic expandingIcon, dynamic replacedIcons) { }
    }
}
