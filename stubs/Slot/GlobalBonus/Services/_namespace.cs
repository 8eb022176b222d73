// Stand-in written from the program's callers: namespace Slot.GlobalBonus.Services is used here but not held by this program.

namespace Slot.GlobalBonus.Services
{
}
