// Stand-in written from the program's callers: Common.Features.Dto.Icons.ReelIconInfo is used here but not held by this program.

namespace Common.Features.Dto.Icons
{
    public partial class ReelIconInfo
    {
    }
}
