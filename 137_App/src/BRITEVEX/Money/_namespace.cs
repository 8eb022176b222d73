// Stand-in written from the program's callers: namespace BRITEVEX.Money is used here but not held by this program.

namespace BRITEVEX.Money
{
}
