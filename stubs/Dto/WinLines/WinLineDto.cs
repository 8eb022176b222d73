// Stand-in written from the program's callers: Dto.WinLines.WinLineDto is used here but not held by this program.

namespace Dto.WinLines
{
    public partial class WinLineDto
    {
    }
}
