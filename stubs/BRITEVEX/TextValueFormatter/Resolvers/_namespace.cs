// Stand-in written from the program's callers: namespace BRITEVEX.TextValueFormatter.Resolvers is used here but not held by this program.

namespace BRITEVEX.TextValueFormatter.Resolvers
{
}
