// Stand-in written from the program's callers: namespace MinigameCore.Contracts is used here but not held by this program.

namespace MinigameCore.Contracts
{
}
