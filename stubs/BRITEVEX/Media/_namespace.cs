// Stand-in written from the program's callers: namespace BRITEVEX.Media is used here but not held by this program.

namespace BRITEVEX.Media
{
}
