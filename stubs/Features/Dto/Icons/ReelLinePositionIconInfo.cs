// Stand-in written from the program's callers: Features.Dto.Icons.ReelLinePositionIconInfo is used here but not held by this program.

namespace Features.Dto.Icons
{
    public partial class ReelLinePositionIconInfo
    {
    }
}
