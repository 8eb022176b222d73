// Stand-in written from the program's callers: namespace BRITEVEX.SlotBase is used here but not held by this program.

namespace BRITEVEX.SlotBase
{
}
