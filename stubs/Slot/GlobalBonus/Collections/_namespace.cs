// Stand-in written from the program's callers: namespace Slot.GlobalBonus.Collections is used here but not held by this program.

namespace Slot.GlobalBonus.Collections
{
}
