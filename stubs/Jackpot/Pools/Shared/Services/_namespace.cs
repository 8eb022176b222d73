// Stand-in written from the program's callers: namespace Jackpot.Pools.Shared.Services is used here but not held by this program.

namespace Jackpot.Pools.Shared.Services
{
}
