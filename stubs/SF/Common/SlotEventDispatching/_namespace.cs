// Stand-in written from the program's callers: namespace SF.Common.SlotEventDispatching is used here but not held by this program.

namespace SF.Common.SlotEventDispatching
{
}
