// Stand-in written from the program's callers: namespace BRITEVEX.GameNRE.API is used here but not held by this program.

namespace BRITEVEX.GameNRE.API
{
}
