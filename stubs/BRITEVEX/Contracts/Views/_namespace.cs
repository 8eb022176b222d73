// Stand-in written from the program's callers: namespace BRITEVEX.Contracts.Views is used here but not held by this program.

namespace BRITEVEX.Contracts.Views
{
}
