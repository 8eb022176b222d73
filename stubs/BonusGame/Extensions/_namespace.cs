// Stand-in written from the program's callers: namespace BonusGame.Extensions is used here but not held by this program.

namespace BonusGame.Extensions
{
}
