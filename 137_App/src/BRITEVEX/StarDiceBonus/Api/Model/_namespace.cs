// Stand-in written from the program's callers: namespace BRITEVEX.StarDiceBonus.Api.Model is used here but not held by this program.

namespace BRITEVEX.StarDiceBonus.Api.Model
{
}
