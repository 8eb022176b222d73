// Stand-in written from the program's callers: namespace Slot.GlobalBonus.Model is used here but not held by this program.

namespace Slot.GlobalBonus.Model
{
}
