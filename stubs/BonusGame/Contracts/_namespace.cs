// Stand-in written from the program's callers: namespace BonusGame.Contracts is used here but not held by this program.

namespace BonusGame.Contracts
{
}
