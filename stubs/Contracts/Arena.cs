// Stand-in written from the program's callers: Contracts.Arena is used here but not held by this program.

namespace Contracts
{
    public partial class Arena
    {
    }
}
