// Written from the program's callers: namespace BRITEVEX.Adventures.View.Resources is named by 125/Adventures, which uses nothing from it.

namespace BRITEVEX.Adventures.View.Resources
{
}
