// Written from the program's callers: namespace BRITEVEX.Adventures.Service.Analytics is named by 125/Adventures, which uses nothing from it.

namespace BRITEVEX.Adventures.Service.Analytics
{
}
