// Stand-in written from the program's callers: namespace BRITEVEX.Components.Common is used here but not held by this program.

namespace BRITEVEX.Components.Common
{
}
