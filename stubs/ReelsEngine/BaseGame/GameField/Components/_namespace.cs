// Stand-in written from the program's callers: namespace ReelsEngine.BaseGame.GameField.Components is used here but not held by this program.

namespace ReelsEngine.BaseGame.GameField.Components
{
}
