// Stand-in written from the program's callers: namespace BRITEVEX.NotAnimation is used here but not held by this program.

namespace BRITEVEX.NotAnimation
{
}
