// Stand-in written from the program's callers: Interfaces.ITotalWinInfoBlock is used here but not held by this program.

namespace Interfaces
{
    public partial interface ITotalWinInfoBlock
    {
    }
}
