// Stand-in written from the program's callers: namespace BRITEVEX.TextValueFormatter.RequestParameters is used here but not held by this program.

namespace BRITEVEX.TextValueFormatter.RequestParameters
{
}
