// Stand-in written from the program's callers: namespace MinigameCore.Implementation is used here but not held by this program.

namespace MinigameCore.Implementation
{
}
