// Stand-in written from the program's callers: namespace BRITEVEX.Localization.API.Model is used here (125/PickGame imports it) but not held by this program.

namespace BRITEVEX.Localization.API.Model
{
}
