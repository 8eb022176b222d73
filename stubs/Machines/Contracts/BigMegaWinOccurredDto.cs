// Stand-in written from the program's callers: Machines.Contracts.BigMegaWinOccurredDto is used here but not held by this program.

namespace Machines.Contracts
{
    public partial class BigMegaWinOccurredDto
    {
    }
}
