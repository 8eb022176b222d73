// Stand-in written from the program's callers: namespace SlotState.Events is used here but not held by this program.

namespace SlotState.Events
{
}
