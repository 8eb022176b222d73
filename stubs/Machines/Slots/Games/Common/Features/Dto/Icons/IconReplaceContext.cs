// Stand-in written from the program's callers: Machines.Slots.Games.Common.Features.Dto.Icons.IconReplaceContext is used here but not held by this program.

namespace Machines.Slots.Games.Common.Features.Dto.Icons
{
    public partial class IconReplaceContext
    {
    }
}
