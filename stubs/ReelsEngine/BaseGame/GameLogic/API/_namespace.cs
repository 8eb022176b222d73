// Stand-in written from the program's callers: namespace ReelsEngine.BaseGame.GameLogic.API is used here but not held by this program.

namespace ReelsEngine.BaseGame.GameLogic.API
{
}
