// Stand-in written from the program's callers: namespace BRITEVEX.Events.Messages.EventDispatchers.Slot is used here but not held by this program.

namespace BRITEVEX.Events.Messages.EventDispatchers.Slot
{
}
