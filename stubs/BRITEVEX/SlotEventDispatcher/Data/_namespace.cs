// Stand-in written from the program's callers: namespace BRITEVEX.SlotEventDispatcher.Data is used here but not held by this program.

namespace BRITEVEX.SlotEventDispatcher.Data
{
}
