// Stand-in written from the program's callers: namespace BRITEVEX.Animations is used here but not held by this program.

namespace BRITEVEX.Animations
{
}
