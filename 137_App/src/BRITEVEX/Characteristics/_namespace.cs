// Stand-in written from the program's callers: namespace BRITEVEX.Characteristics is used here but not held by this program.

namespace BRITEVEX.Characteristics
{
}
