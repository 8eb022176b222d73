// Stand-in written from the program's callers: namespace HeroGame.Common.Interactor is used here but not held by this program.

namespace HeroGame.Common.Interactor
{
}
