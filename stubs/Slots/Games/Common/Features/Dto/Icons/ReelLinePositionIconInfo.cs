// Stand-in written from the program's callers: Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo is used here but not held by this program.

namespace Slots.Games.Common.Features.Dto.Icons
{
    public partial class ReelLinePositionIconInfo
    {
    }
}
