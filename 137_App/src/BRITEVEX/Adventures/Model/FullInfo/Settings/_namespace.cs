// Written from the program's callers: namespace BRITEVEX.Adventures.Model.FullInfo.Settings is named by 125/Adventures, which uses nothing from it.

namespace BRITEVEX.Adventures.Model.FullInfo.Settings
{
}
