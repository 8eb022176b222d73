// Stand-in written from the program's callers: namespace BRITEVEX.API is used here but not held by this program.

namespace BRITEVEX.API
{
}
