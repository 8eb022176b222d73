// Stand-in written from the program's callers: namespace BRITEVEX.UI.Enum is used here but not held by this program.

namespace BRITEVEX.UI.Enum
{
}
