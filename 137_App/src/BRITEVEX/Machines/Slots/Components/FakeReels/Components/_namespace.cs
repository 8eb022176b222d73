// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Slots.Components.FakeReels.Components is imported (machine 457) but holds nothing the build reads.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Components
{
}
