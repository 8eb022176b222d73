// Stand-in written from the program's callers: namespace Machines.Slots.Games.Game352.Slot.PayingPearls.Renderer is used here but not held by this program.

namespace Machines.Slots.Games.Game352.Slot.PayingPearls.Renderer
{
}
