// Stand-in written from the program's callers: namespace BRITEVEX.TimeBonuses.API is used here but not held by this program.

namespace BRITEVEX.TimeBonuses.API
{
}
