// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Renvatra.Games.Game516.Slot.Watermarks is used here but not held by this program.

namespace BRITEVEX.Machines.Renvatra.Games.Game516.Slot.Watermarks
{
}
