// Stand-in written from the program's callers: namespace BRITEVEX.Common.Model.Game is used here but not held by this program.

namespace BRITEVEX.Common.Model.Game
{
}
