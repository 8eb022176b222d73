// Stand-in written from the program's callers: namespace BRITEVEX.StarDiceBonus.Api.Controller is used here but not held by this program.

namespace BRITEVEX.StarDiceBonus.Api.Controller
{
}
