// Stand-in written from the program's callers: namespace MinigameEngine.Infrastructure.Enums is used here but not held by this program.

namespace MinigameEngine.Infrastructure.Enums
{
}
