// Stand-in written from the program's callers: namespace Slot.Icons is used here but not held by this program.

namespace Slot.Icons
{
}
