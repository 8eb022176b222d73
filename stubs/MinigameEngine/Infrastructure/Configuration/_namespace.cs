// Stand-in written from the program's callers: namespace MinigameEngine.Infrastructure.Configuration is used here but not held by this program.

namespace MinigameEngine.Infrastructure.Configuration
{
}
