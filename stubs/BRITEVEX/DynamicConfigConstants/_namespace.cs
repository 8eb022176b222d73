// Stand-in written from the program's callers: namespace BRITEVEX.DynamicConfigConstants is used here but not held by this program.

namespace BRITEVEX.DynamicConfigConstants
{
}
