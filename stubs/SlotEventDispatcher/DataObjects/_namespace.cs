// Stand-in written from the program's callers: namespace SlotEventDispatcher.DataObjects is used here but not held by this program.

namespace SlotEventDispatcher.DataObjects
{
}
