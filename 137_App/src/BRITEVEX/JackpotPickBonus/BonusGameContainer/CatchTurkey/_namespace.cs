// Stand-in written from the program's callers: namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.CatchTurkey is used here but not held by this program.

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.CatchTurkey
{
}
