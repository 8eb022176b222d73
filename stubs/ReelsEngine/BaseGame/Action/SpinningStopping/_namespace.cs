// Stand-in written from the program's callers: namespace ReelsEngine.BaseGame.Action.SpinningStopping is used here but not held by this program.

namespace ReelsEngine.BaseGame.Action.SpinningStopping
{
}
