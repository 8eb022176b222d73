// Stand-in written from the program's callers: namespace BRITEVEX.MegaBonus.Api.Model is used here but not held by this program.

namespace BRITEVEX.MegaBonus.Api.Model
{
}
