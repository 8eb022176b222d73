// Stand-in written from the program's callers: namespace HeroGame.Bootstrap.Verification is used here but not held by this program.

namespace HeroGame.Bootstrap.Verification
{
}
