// Stand-in written from the program's callers: namespace MinigameCore.Dto is used here but not held by this program.

namespace MinigameCore.Dto
{
}
