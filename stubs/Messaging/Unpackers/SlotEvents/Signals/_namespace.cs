// Stand-in written from the program's callers: namespace Messaging.Unpackers.SlotEvents.Signals is used here but not held by this program.

namespace Messaging.Unpackers.SlotEvents.Signals
{
}
