// Stand-in written from the program's callers: namespace Slot.Model is used here but not held by this program.

namespace Slot.Model
{
}
