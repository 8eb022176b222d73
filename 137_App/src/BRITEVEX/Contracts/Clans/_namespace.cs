// Stand-in written from the program's callers: namespace BRITEVEX.Contracts.Clans is used here but not held by this program.

namespace BRITEVEX.Contracts.Clans
{
}
