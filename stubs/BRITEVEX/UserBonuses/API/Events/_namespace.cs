// Stand-in written from the program's callers: namespace BRITEVEX.UserBonuses.API.Events is used here but not held by this program.

namespace BRITEVEX.UserBonuses.API.Events
{
}
