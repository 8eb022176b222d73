// Stand-in written from the program's callers: namespace MinigameEngine.Core.Engine is used here but not held by this program.

namespace MinigameEngine.Core.Engine
{
}
