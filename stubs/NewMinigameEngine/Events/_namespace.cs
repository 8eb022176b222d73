// Stand-in written from the program's callers: namespace NewMinigameEngine.Events is used here but not held by this program.

namespace NewMinigameEngine.Events
{
}
