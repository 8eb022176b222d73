// Stand-in written from the program's callers: namespace NewMinigameEngine.Exceptions is used here but not held by this program.

namespace NewMinigameEngine.Exceptions
{
}
