// Stand-in written from the program's callers: namespace GameController.Action.Builder is used here but not held by this program.

namespace GameController.Action.Builder
{
}
