// Stand-in written from the program's callers: namespace BRITEVEX.StarDiceBonus.Access is used here but not held by this program.

namespace BRITEVEX.StarDiceBonus.Access
{
}
