// Stand-in written from the program's callers: namespace BRITEVEX.PuzzleCardGame.API.Challenge is used here but not held by this program.

namespace BRITEVEX.PuzzleCardGame.API.Challenge
{
}
