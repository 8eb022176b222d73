// Written from the program's callers: namespace BRITEVEX.Achievement is named by 125/Adventures, which uses nothing from it.

namespace BRITEVEX.Achievement
{
}
