// Stand-in written from the program's callers: namespace NewMinigameEngine.Core.Infra is used here but not held by this program.

namespace NewMinigameEngine.Core.Infra
{
}
