// Stand-in written from the program's callers: namespace BRITEVEX.Shared.Navigation.Controller is used here but not held by this program.

namespace BRITEVEX.Shared.Navigation.Controller
{
}
