// Stand-in written from the program's callers: namespace Machines.Slots.Components.FakeReels.Models is used here but not held by this program.

namespace Machines.Slots.Components.FakeReels.Models
{
}
