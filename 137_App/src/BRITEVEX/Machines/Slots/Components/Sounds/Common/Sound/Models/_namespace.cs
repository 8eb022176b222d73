// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Slots.Components.Sounds.Common.Sound.Models is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Sounds.Common.Sound.Models
{
}
