// Stand-in written from the program's callers: namespace BRITEVEX.Clans.Arena.ViewModel is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.ViewModel
{
}
