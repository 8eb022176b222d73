// Stand-in written from the program's callers: namespace BRITEVEX.Shared.Loading is used here but not held by this program.

namespace BRITEVEX.Shared.Loading
{
}
