// Stand-in written from the program's callers: Machines.MiniGames.Common.ItemInfoBuilder.Implementation.DefaultClickItemInfoBuilder is used here but not held by this program.

namespace Machines.MiniGames.Common.ItemInfoBuilder.Implementation
{
    public partial class DefaultClickItemInfoBuilder
    {
    }
}
