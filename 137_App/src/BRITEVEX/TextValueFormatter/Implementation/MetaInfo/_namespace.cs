// Stand-in written from the program's callers: namespace BRITEVEX.TextValueFormatter.Implementation.MetaInfo is used here but not held by this program.

namespace BRITEVEX.TextValueFormatter.Implementation.MetaInfo
{
}
