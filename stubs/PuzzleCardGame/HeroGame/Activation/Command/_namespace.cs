// Stand-in written from the program's callers: namespace PuzzleCardGame.HeroGame.Activation.Command is used here but not held by this program.

namespace PuzzleCardGame.HeroGame.Activation.Command
{
}
