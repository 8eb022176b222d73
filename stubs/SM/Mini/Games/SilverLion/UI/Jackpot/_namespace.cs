// Stand-in written from the program's callers: namespace SM.Mini.Games.SilverLion.UI.Jackpot is used here but not held by this program.

namespace SM.Mini.Games.SilverLion.UI.Jackpot
{
}
