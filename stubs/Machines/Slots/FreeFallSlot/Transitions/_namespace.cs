// Stand-in written from the program's callers: namespace Machines.Slots.FreeFallSlot.Transitions is used here but not held by this program.

namespace Machines.Slots.FreeFallSlot.Transitions
{
}
