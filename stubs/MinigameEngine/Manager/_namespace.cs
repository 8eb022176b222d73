// Stand-in written from the program's callers: namespace MinigameEngine.Manager is used here but not held by this program.

namespace MinigameEngine.Manager
{
}
