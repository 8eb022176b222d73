// Stand-in written from the program's callers: namespace PuzzleCardGame.API is used here but not held by this program.

namespace PuzzleCardGame.API
{
}
