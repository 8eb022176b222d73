// Stand-in written from the program's callers: namespace HeroGame.Activation.Command is used here but not held by this program.

namespace HeroGame.Activation.Command
{
}
