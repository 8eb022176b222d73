// Stand-in written from the program's callers: namespace BRITEVEX.CoreNavigation is used here but not held by this program.

namespace BRITEVEX.CoreNavigation
{
}
