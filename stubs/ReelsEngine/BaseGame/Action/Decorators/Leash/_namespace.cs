// Stand-in written from the program's callers: namespace ReelsEngine.BaseGame.Action.Decorators.Leash is used here but not held by this program.

namespace ReelsEngine.BaseGame.Action.Decorators.Leash
{
}
