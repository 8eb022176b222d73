// Stand-in written from the program's callers: namespace MinigameEngine.Infrastructure is used here but not held by this program.

namespace MinigameEngine.Infrastructure
{
}
