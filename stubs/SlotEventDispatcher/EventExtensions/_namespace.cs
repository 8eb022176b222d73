// Stand-in written from the program's callers: namespace SlotEventDispatcher.EventExtensions is used here but not held by this program.

namespace SlotEventDispatcher.EventExtensions
{
}
