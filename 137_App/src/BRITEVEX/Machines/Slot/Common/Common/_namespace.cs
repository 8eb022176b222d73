// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Slot.Common.Common is used here but not held by this program.

namespace BRITEVEX.Machines.Slot.Common.Common
{
}
