// Stand-in written from the program's callers: namespace BRITEVEX.Common.ClientMessages is used here but not held by this program.

namespace BRITEVEX.Common.ClientMessages
{
}
