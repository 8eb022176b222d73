// Stand-in written from the program's callers: namespace GameController.Action.Source is used here but not held by this program.

namespace GameController.Action.Source
{
}
